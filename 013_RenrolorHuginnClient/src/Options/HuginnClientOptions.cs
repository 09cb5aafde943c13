namespace Renrolor.Huginn.Client.Options;

public class HuginnClientOptions
{
    public required string BaseUrl { get; init; }

    public string? BifrostUrl { get; init; }

    public string? AuthUrl { get; init; }

    /// <summary>
    /// When set, the service will automatically refresh the token before it expires
    /// </summary>
    public bool UseSilentRefresh { get; init; }

    /// <summary>
    /// MSAL identity token for MSAL delegation grant
    /// </summary>
    public required string MsalToken { get; set; }

    /// <summary>
    /// PRIVERIO licence for MSAL delegation grant
    /// </summary>
    public required string MsalPriverioLicence { get; set; }

    public required string Scope { get; init; }

    /// <summary>
    /// Tenancy ID used by the token service to fetch tenancy metadata
    /// </summary>
    public required Guid TenancyId { get; set; }

    public Guid? SessionId { get; set; }

    public TelemetryBatchOptions? TelemetryBatch { get; set; }
}

public class TelemetryBatchOptions
{
    /// <summary>
    /// Also the queue length that starts an immediate flush.
    /// </summary>
    public int BatchSize { get; init; }

    /// <summary>
    /// In seconds; it is the interval of the periodic flush timer.
    /// </summary>
    public int ReportingPeriod { get; init; }
}
