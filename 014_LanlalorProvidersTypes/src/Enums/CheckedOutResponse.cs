/*
 * Check-out status of a remote file, or a failed remote lookup.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum CheckedOutResponse
    {
        Available = 0,
        CheckedOut = 1,
        CheckedOutByMe = 2,
        RemoteCallFailed = 3
    }
}
