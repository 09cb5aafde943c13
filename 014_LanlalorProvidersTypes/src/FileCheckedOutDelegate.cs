/*
 * Notification that a drive's remote item has been checked out.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void FileCheckedOutDelegate(CloudDriveContext cloudDriveContext, string remoteId);
}
