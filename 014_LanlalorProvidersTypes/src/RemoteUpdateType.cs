/*
 * Remote change kinds; the same seven names appear in ProviderOperationType with other numbers, so
 * a cast between them does not match names.
 */
namespace Lanlalor.Providers.Types
{
    public enum RemoteUpdateType
    {
        CreateRemoteFile,
        CreateRemoteFolder,
        DeleteRemoteFile,
        DeleteRemoteFolder,
        MoveRemoteFile,
        MoveRemoteFolder,
        UpdateRemoteFileContent,
    }
}
