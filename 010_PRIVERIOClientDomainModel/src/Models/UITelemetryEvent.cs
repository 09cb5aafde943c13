/*
 * Immutable telemetry record of one UI request, with every field required when the object is
 * created.
 */
namespace PRIVERIO.Client.DomainModel.Models
{
    public class UITelemetryEvent
    {
        public required string Method { get; init; }
        public required string RequestType { get; init; }
        public required int ResponseCode { get; init; }
        public required string EndpointType { get; init; }
        public required string BackendService { get; init; }
        public required string RequestCategory { get; init; }
    }
}
