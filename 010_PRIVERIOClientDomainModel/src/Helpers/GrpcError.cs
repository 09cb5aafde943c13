/*
 * Value struct for one error: where it came from, its gRPC and sync error types, the node involved
 * and its local and remote paths.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcError
{
    public OriginType OriginType;
    public GrpcErrorType GrpcErrorType;
    public string OriginId;
    public string ErrorId;
    public string Context;
    public string LocalId;
    public NodeType NodeType;
    public string RemoteId;
    public SyncErrorType SynErrorType;
    public string LocalPath;
    public string RemotePath;

}
