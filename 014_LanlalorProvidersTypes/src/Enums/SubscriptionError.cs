/*
 * Kinds of subscription failure; Undefined is the zero default value.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum SubscriptionError
    {
        Undefined = 0,
        Forbidden = 1,
        Temporary = 2,
        Persistent = 3
    }
}
