/*
 * Value struct for one sync error on an endpoint: the node IDs, the cloud and system paths, the
 * node type and the error kind.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcSyncError
{
    public string ErrorId;
    public string EndpointId;
    public string LocalId;
    public string RemoteId;
    public string CloudPath;
    public string SystemPath;
    public NodeType NodeType;
    public SyncErrorType Error;
}
