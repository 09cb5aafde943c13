/*
 * Value struct for one sync conflict, with the same fields as GrpcSyncConflict: local and remote
 * IDs and types, and the base, resolved and conflicting paths in cloud and system form.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Interfaces;

public struct ConflictData
{
    public string ConflictId;
    public string EndpointId;
    public string LocalId;
    public NodeType LocalNodeType;
    public string RemoteId;
    public NodeType RemoteNodeType;
    public string CloudBasePath;
    public string CloudResolvedPath;
    public string CloudConflictingPath;
    public string SystemBasePath;
    public string SystemResolvedPath;
    public string SystemConflictingPath;
    public SyncConflictType Conflict;

}
