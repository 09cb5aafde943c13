namespace PRIVERIO.Updater.Service.Options;

/// <summary>
/// Selects how tenancy-default updater policy is resolved.
/// Api: Production mode. Reads flattened tenancy defaults from PRIVERIO.SSE.Web.API.
/// Local: Disconnected/unmanaged fallback mode. Uses the local appsettings Policy section.
/// </summary>
public enum PolicySourceMode
{
    /// <summary>
    /// Api is the production source; Local uses the appsettings Policy section.
    /// </summary>
    Api,
    Local
}
