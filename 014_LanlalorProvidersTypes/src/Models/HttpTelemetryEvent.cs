/*
 * A flat record of one HTTP response, with its category typed by HttpTelemetryCategory and every
 * other field a plain string or integer.
 */
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// One provider HTTP response as reported to the host's telemetry.
    /// </summary>
    public class HttpTelemetryEvent
    {
        public string Method { get; set; }
        public string RequestType { get; set; }
        public int ResponseCode { get; set; }
        public string ProviderId { get; set; }
        public string ProviderTenancyId { get; set; }
        /// <summary>
        /// Both retry fields are plain ints with no default set, so an unset value reads as 0.
        /// </summary>
        public int RetryAttempt { get; set; }
        public int RetryAfterInSeconds { get; set; }
        public string Metadata { get; set; }
        public string EndpointType { get; set; }
        public string BackendService { get; set; }
        public HttpTelemetryCategory RequestCategory { get; set; }
        public string CategoryResourceId { get; set; }
    }
}
