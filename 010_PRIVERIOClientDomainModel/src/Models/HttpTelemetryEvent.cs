using System.Text.Json.Serialization;
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Models
{
    /// <summary>
    /// One HTTP request record for telemetry, built once with init-only properties, apart from
    /// RequestCategory and PRIVERIOVersion, which can still be set afterwards.
    /// </summary>
    public class HttpTelemetryEvent
    {
        public string Method { get; init; } = string.Empty;
        public int ResponseCode { get; init; }
        public int RetryAttempt { get; init; }
        public int RetryAfterInSeconds { get; init; }

        [JsonConverter(typeof(JsonStringEnumConverter))] // Serializes RequestCategory in string instead of int
        public HttpTelemetryCategory RequestCategory { get; set; }

        public string RequestType { get; init; } = string.Empty;
        public string ProviderAppId { get; init; } = string.Empty;
        public string ProviderTenancyId { get; init; } = string.Empty;
        public string TenancyId { get; init; } = string.Empty;
        public string SessionId { get; init; } = string.Empty;
        public string MappingGroupId { get; init; } = string.Empty;
        public string Metadata { get; init; } = string.Empty;
        public string EndpointType { get; init; } = string.Empty;
        public string UserMachineDiscriminator { get; init; } = string.Empty;
        public string CategoryResourceId { get; init; } = string.Empty;
        public string BackendService { get; init; } = string.Empty;
        /// <summary>
        /// Default used when no version is assigned.
        /// </summary>
        public string PRIVERIOVersion { get; set; } = "0.0.0.0";
    }
}
