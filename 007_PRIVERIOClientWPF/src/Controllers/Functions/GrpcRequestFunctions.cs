/*
 * Static helpers that wrap plain identifier strings in new delete and move request messages. The
 * local-delete helper stores its single id as NodeId, while the remote-delete helper needs both an
 * endpoint id and a remote id.
 */
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Client.WPF.Controllers.Functions;

public static class GrpcRequestFunctions
{
    public static DeleteRemoteItemRequest GetDeleteRemoteItemRequest(string endpointId, string remoteId)
    {
        return new DeleteRemoteItemRequest() { EndpointId = endpointId, RemoteId = remoteId };
    }

    public static DeleteItemRequest GetDeleteLocalItemRequest(string localId)
    {
        return new DeleteItemRequest() { NodeId = localId };
    }

    public static MoveItemRequest GetMoveItemRequest(string nodeId, string destPath)
    {
        return new MoveItemRequest() { NodeId = nodeId, DestSystemPath = destPath };
    }
}
