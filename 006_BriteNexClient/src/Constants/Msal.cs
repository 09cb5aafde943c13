namespace BriteNex.Client.Constants;

/// <summary>
/// MSAL-related constants.
/// </summary>
internal static class Msal
{
    /// <summary>
    /// Token parameter name.
    /// </summary>
    internal const string Token = "token";

    /// <summary>
    /// Scope parameter name.
    /// </summary>
    internal const string Scope = "scope";

    /// <summary>
    /// PRIVERIO licence parameter name.
    /// </summary>
    internal const string PriverioLicence = "priverio_license";

    /// <summary>
    /// Client ID for MSAL integration.
    /// </summary>
    internal const string ClientId = "priverio-msal";

    /// <summary>
    /// Grant type for MSAL delegation.
    /// </summary>
    internal const string GrantType = "msal_delegation";
}
