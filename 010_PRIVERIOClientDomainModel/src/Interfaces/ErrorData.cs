/*
 * Value type that describes one error. It holds a nullable GrpcErrorType and InternalErrorType,
 * the sync error kind, origin and context text, and the node's ids and paths. Several members can
 * only be set inside this assembly.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public struct ErrorData
    {
        public string? Id;
        public GrpcErrorType? ExternalError;
        public InternalErrorType? InternalError;
        public SyncErrorType SyncErrorType { get; internal set; }
        public string? Origin;
        public string? Context;
        public string? LocalId;
        public NodeType NodeType;
        public string? RemoteId  { get; internal set; }
        public string? LocalPath  { get; internal set; }
        public string? RemotePath  { get; internal set; }
    }
}
