/*
 * Names of the operations a provider performs, from delta requests and remote reads to sessions,
 * uploads and subscriptions. The members have no explicit values, so they are numbered from 0 in
 * declaration order, and inserting one in the middle shifts every later number wherever the values
 * are stored or compared.
 */
namespace Lanlalor.Providers.Types
{
    public enum ProviderOperationType
    {
        RequestDelta,
        RequestSmartInitDelta,
        RemoteRead,
        CreateRemoteFile,
        CreateRemoteFolder,
        DeleteRemoteFile,
        DeleteRemoteFolder,
        MoveRemoteFile,
        MoveRemoteFolder,
        UpdateRemoteFileContent,
        StartSession,
        EndSession,
        Authenticate,
        Pause,
        Resume,
        FileOpenedForWrite,
        BeginShutdown,
        MapCloudDrive,
        MapRemoteLink,
        ReleaseCloudDriveContext,
        FindFiles,
        FindNodeItem,
        EnableUploads,
        DisableUploads,
        GlobalOnline,
        GetCoAuthNodeInfo,
        Download,
        GetFolderPermissions,
        SubscribeResource,
        UnsubscribeResource,
        ClearCache,
        Truncate,
        MultipartUpload,
        CommitUpload,
        BlockCommitUpload,
        UnblockCommitUpload,
        TryCoAuth
    }
}
