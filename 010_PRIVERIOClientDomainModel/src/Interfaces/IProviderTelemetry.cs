/*
 * Accepts one GrpcHttpTelemetryEvent at a time and sends it as provider telemetry.
 */
using PRIVERIO.Client.DomainModel.Helpers;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IProviderTelemetry
    {
        void SendProviderTelemetry(GrpcHttpTelemetryEvent grpcHttpTelemetryEvent);
    }
}
