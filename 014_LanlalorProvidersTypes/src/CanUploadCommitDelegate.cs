/*
 * Callback answering whether an upload of the remote item may be committed.
 */
namespace Lanlalor.Providers.Types
{
    public delegate bool CanUploadCommitDelegate(CloudDriveContext cloudDriveContext, string remoteId);
}
