/*
 * Notification that a drive's remote item has been checked in.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void FileCheckedInDelegate(CloudDriveContext cloudDriveContext, string remoteId);
}
