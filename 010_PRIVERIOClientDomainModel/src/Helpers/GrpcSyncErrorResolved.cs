/*
 * Value struct that names, by ID, a sync error that was resolved.
 */
namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcSyncErrorResolved
{
    public string ErrorId;
}
