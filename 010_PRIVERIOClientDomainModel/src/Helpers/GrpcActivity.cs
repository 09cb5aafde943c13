/*
 * Mutable value struct for one activity: its type and state, the endpoint, the local and remote
 * IDs, the paths and the byte progress.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcActivity
{
    public string? ActivityId;
    public ActivityType Activity;
    public ActivityState State;
    public string? EndpointId;
    public string? LocalId;
    public string? RemoteId;
    public NodeType NodeType;
    public string? CloudPath;
    public string? SystemPath;
    public long BytesTotal;
    public long BytesTransferred;
}
