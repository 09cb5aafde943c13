/*
 * Value struct for one sync conflict on an endpoint. It holds the local and remote node IDs and
 * types, plus the base, resolved and conflicting paths in both cloud and system form.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcSyncConflict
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
