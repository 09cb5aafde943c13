namespace Renrolor.Huginn.Client.Services;

/// <summary>
/// Service for managing authentication tokens with automatic refresh capabilities.
/// Handles token lifecycle management and ensures valid authentication for API requests.
/// </summary>
public interface IHuginnTokenService
{
    /// <summary>
    /// Gets whether a MSAL refresh callback is registered
    /// </summary>
    bool HasMsalRefreshCallback { get; }

    /// <summary>
    /// Fetches a new access token from the authentication provider
    /// </summary>
    Task<string> FetchTokenAsync();

    /// <summary>
    /// Refreshes the current access token
    /// </summary>
    Task RefreshTokenAsync();

    /// <summary>
    /// Gets the current access token; empty when none is held or it has expired
    /// </summary>
    string GetToken();

    /// <summary>
    /// Determines whether the current token has expired
    /// </summary>
    bool IsTokenExpired();

    /// <summary>
    /// Sets an MSAL token for the service
    /// </summary>
    void SetMsalToken(string token);

    /// <summary>
    /// Sets the tenancy ID used to fetch tenancy metadata
    /// </summary>
    void SetTenancyId(Guid tenancyId);

    /// <summary>
    /// Sets MSAL credentials including both access token and PRIVERIO licence
    /// </summary>
    void SetMsalCredentials(string token, string priverioLicence);

    /// <summary>
    /// Registers a callback for MSAL token refresh
    /// </summary>
    void OnMsalTokenRefresh(Func<Task<string>> onRefresh);

    /// <summary>
    /// Invokes the MSAL token refresh callback
    /// </summary>
    Task InvokeMsalTokenRefreshAsync();
}
