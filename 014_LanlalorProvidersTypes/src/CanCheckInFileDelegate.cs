/*
 * Callback asking whether a drive's remote item may be checked in.
 */
namespace Lanlalor.Providers.Types
{
    public delegate bool CanCheckInFileDelegate(CloudDriveContext cloudDriveContext, string remoteId);
}
