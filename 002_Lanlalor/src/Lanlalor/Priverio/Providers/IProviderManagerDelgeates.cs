/*
 * Declares the callback signatures through which provider manager results reach the host. Most of
 * them pair a result with an ErrorResponse and repeat the inputs of a request, such as the
 * CloudDriveContext, remote id, parent id or file name, so a handler can tell which call a
 * callback answers.
 */
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Models;


namespace Lanlalor.Priverio.Providers
{
    public delegate void DeltaDelegate(CloudDriveContext cloudDriveContext, DeltaResponse delta, ErrorResponse response);
    /// <summary>
    /// GlobalStatusDelegate has no context, while ProviderStatusDelegate is scoped to one cloud
    /// drive context; neither carries an ErrorResponse.
    /// </summary>
    public delegate void GlobalStatusDelegate(GlobalStatus status);
    public delegate void ProviderStartSessionDelegate(ProviderPolicy sessionPolicy, ErrorResponse error);
    public delegate void MappedCloudDriveDelegate(CloudDriveMapping mapping, MapCloudDriveResponse response, ErrorResponse error);
    public delegate void MappedRemoteLinkDelegate(CloudDriveContext linkContext, string remoteLink, MapCloudDriveResponse response, ErrorResponse error);
    public delegate void ProviderStatusDelegate(CloudDriveContext cloudDriveContext, ProviderStatus status);
    /// <summary>
    /// Besides the update itself, this passes the long operationId of the request and a separate
    /// conflictingNode.
    /// </summary>
    public delegate void RemoteUpdateDelegate(CloudDriveContext cloudDriveContext, ErrorResponse response, RemoteUpdateType updateType, long operationId, NodeUpdate nodeUpdate, Node conflictingNode);
    public delegate void RemoteReadFileDelegate(CloudDriveContext cloudDriveContext, string remoteId, RemoteReadResponse response);
    public delegate void FindNodeItemDelegate(CloudDriveContext cloudDriveContext, string remoteId, Node node, ErrorResponse error);
    public delegate void FindFilesDelegate(CloudDriveContext cloudDriveContext, string parentId, string fileName, List<Node> children, ErrorResponse error);
    public delegate void RemoteProgressDelegate(CloudDriveContext cloudDriveContext, string remoteId, RemoteProgressData data);
}
