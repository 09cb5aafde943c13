using System;

namespace BriteNex.Client.Options
{
    /// <summary>
    /// Configuration options for the Bifrost API client, including connection settings, authentication, caching, HAR file capturing, and offline cache behavior.
    /// </summary>
    public class BifrostClientOptions
    {
        /// <summary>
        /// The configuration section name used to bind these options from configuration sources.
        /// </summary>
        public const string Name = "BifrostClient";

        /// <summary>
        /// Gets the base URL of the Bifrost gateway API.
        /// </summary>
        public required string BaseUrl { get; init; }

        /// <summary>
        /// Gets the OAuth2 client identifier used for authentication.
        /// </summary>
        public string? ClientId { get; init; }

        /// <summary>
        /// Gets the OAuth2 client secret used for authentication.
        /// </summary>
        public string? ClientSecret { get; init; }

        /// <summary>
        /// Gets the authentication URL or endpoint for obtaining OAuth2 tokens.
        /// </summary>
        public string? AuthUrl { get; init; }

        /// <summary>
        /// Gets or initializes the folder path where downloaded GCR files are saved.
        /// </summary>
        public string? GcrFolder { get; init; }

        /// <summary>
        /// Gets or sets the relative temporary folder path used during GCR file download and processing operations.
        /// </summary>
        public string? GcrRelativeTempFolder { get; set; }

        /// <summary>
        /// Gets a value indicating whether silent OAuth2 token refresh is enabled.
        /// </summary>
        public bool UseSilentRefresh { get; init; }

        /// <summary>
        /// Gets the name of the client application sending requests to the gateway.
        /// </summary>
        public required string AppName { get; init; }

        /// <summary>
        /// Gets the version of the client application sending requests to the gateway.
        /// </summary>
        public required string AppVersion { get; init; }

        /// <summary>
        /// Gets or sets the session identifier that links outgoing requests to an active backend session.
        /// </summary>
        public Guid? SessionId { get; set; }

        /// <summary>
        /// Gets the OAuth2 grant type to use for authentication.
        /// </summary>
        public Enums.GrantType GrantType { get; init; }

        /// <summary>
        /// Gets the tenancy identifier to restrict the client to a specific tenant.
        /// </summary>
        public Guid? TenancyId { get; set; }

        /// <summary>
        /// Gets the OAuth2 scope to request during authentication.
        /// </summary>
        public string? Scope { get; init; }

        /// <summary>
        /// Gets or sets the Microsoft authentication (MSAL) token.
        /// </summary>
        public string? MsalToken { get; set; }

        /// <summary>
        /// Gets or sets the PRIVERIO licence value.
        /// </summary>
        public string? MsalPriverioLicence { get; set; }

        /// <summary>
        /// Offline-cache configuration: the persistence path, the trust signatures, and TTL tuning.
        /// </summary>
        public OfflineCacheOptions OfflineCache { get; set; } = new();

        /// <summary>
        /// Gets a value indicating whether HAR (HTTP Archive) file capturing is enabled.
        /// Useful for debugging and performance analysis.
        /// </summary>
        public bool EnableHarFileCapturing { get; init; }

        /// <summary>
        /// Gets the folder path where captured HAR files are saved.
        /// </summary>
        public string? HarFileFolder { get; init; }

        /// <summary>
        /// Gets the filename prefix applied to captured HAR files.
        /// </summary>
        public string? HarFileNamePrefix { get; init; }
    }

    /// <summary>
    /// Configuration options for the offline cache. These options control where it lives,
    /// how it is trusted, and how long it remains usable when the gateway is unreachable.
    /// </summary>
    public class OfflineCacheOptions
    {
        /// <summary>
        /// Folder where cached GCRs and keysets are persisted.
        /// </summary>
        public string? CachePath { get; init; }

        /// <summary>
        /// Current consumer signature (hex) used to verify documents fetched from the gateway.
        /// When paired with <see cref="PreviousConsumerSignature"/> this enables a
        /// grace window during a credential cycle; when set alone, only documents
        /// signed with this exact value are accepted.
        /// </summary>
        public string? ConsumerSignature { get; init; }

        /// <summary>
        /// Previous consumer signature (hex) — optional. When set alongside
        /// <see cref="ConsumerSignature"/>, documents signed with either value
        /// are accepted during a rotation grace window.
        /// </summary>
        public string? PreviousConsumerSignature { get; init; }

        /// <summary>
        /// Default validity window applied to every cached entry.
        /// </summary>
        public TimeSpan? OfflineTtl { get; init; }

        /// <summary>
        /// Optional observer hook fired when a trusted input carries a key identifier
        /// that doesn't match any key in the cached trusted keyset.
        /// </summary>
        public Action<Caching.KeyIdMismatchInfo>? OnKeyIdMismatch { get; set; }
    }
}
