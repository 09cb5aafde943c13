using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

// bespoke data struct populated by the C++/CLI translation layer
// to pass HTTP telemetry data from C++ to C#

public struct GrpcHttpTelemetryEvent
{
        public string Method;
        public string RequestType;
        public int ResponseCode;
        public string ProviderId;
        public string ProviderTenancyId;
        public int RetryAttempt;
        public int RetryAfterInSeconds;
        public string Metadata;
        public string EndpointType;
        public string CategoryResourceId;
        public string BackendService;
        public HttpTelemetryCategory RequestCategory;
}
