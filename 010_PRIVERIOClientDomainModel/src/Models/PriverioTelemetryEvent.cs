#nullable enable
namespace PRIVERIO.Client.DomainModel.Models
{
    // Models are POCO objects with no functionality, just attributes
    public class PriverioTelemetryEvent
    {
        /// <summary>
        /// HTTP method of the request.
        /// </summary>
        public required string Method { get; init; } // e.g., "GET", "POST"

        public required string RequestType { get; init; } // e.g. "/drives/id", "/invitations", etc

        /// <summary>
        /// HTTP status code returned for the request.
        /// </summary>
        public required int ResponseCode { get; init; } // e.g., 200, 400, 500, etc

        public required string ProviderAppId { get; init; } // e.g., "desktop-app"

        public required string ProviderTenancyId { get; init; } // e.g., "00000000-0000-0000-0000-000000000000"

        /// <summary>
        /// Zero-based retry count; 0 is the first attempt.
        /// </summary>
        public required int RetryAttempt { get; init; } // e.g., 0

        /// <summary>
        /// Delay in seconds before retrying; 0 when none was given.
        /// </summary>
        public required int RetryAfterInSeconds { get; init; } // e.g., 0

        public required string Metadata { get; init; } // e.g., "some diagnostic text"
        public required string EndpointType { get; init; } // e.g., "Standard"

        public required string BackendService { get; init; } // e.g., "PRIVERIO"

        public required string RequestCategory { get; init; } // e.g., "Read"

        public required string CategoryResourceId { get; init; }
    }
}
