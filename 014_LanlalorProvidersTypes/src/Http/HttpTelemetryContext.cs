using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.Http
{
    /// <summary>
    /// Telemetry fields of a request; fields left null fall back to the wrapper's defaults.
    /// </summary>
    public class HttpTelemetryContext
    {
        public string ApplicationId { get; set; }
        public HttpTelemetryCategory TelemetryCategory { get; set; }
        public string TelemetryCategoryResourceId { get; set; }
        public string EndpointType { get; set; }
        public string RemoteBackendService { get; set; }
        public string BifrostDriveId { get; set; }
        public string ProviderTenancyId { get; set; }
    }
}
