/*
 * Connection states; Online is declared first, so it is the zero default.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum OnlineState
    {
        Online,
        Offline,
        Canary
    }
}
