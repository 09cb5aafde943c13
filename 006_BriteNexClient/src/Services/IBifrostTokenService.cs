using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using Microsoft.Extensions.Logging;

namespace BriteNex.Client.Services;

/// <summary>
/// Service for managing authentication tokens with automatic refresh capabilities.
/// Handles token lifecycle management and ensures valid authentication for API requests.
/// </summary>
public interface IBifrostTokenService
{
    /// <summary>
    /// Gets whether a MSAL refresh callback is registered
    /// </summary>
    bool HasMsalRefreshCallback { get; }

    /// <summary>
    /// Fetches a new access token from the authentication provider
    /// </summary>
    /// <returns>A task that represents the asynchronous token fetch operation, containing the new token string</returns>
    Task<string> FetchTokenAsync();

    /// <summary>
    /// Refreshes the current access token, either by invoking the MSAL callback or fetching a new token
    /// </summary>
    /// <returns>A task that represents the asynchronous token refresh operation</returns>
    /// <exception cref="MsalTokenRefreshException">Thrown when MSAL refresh callback is not registered and token refresh is required</exception>
    Task RefreshTokenAsync();

    /// <summary>
    /// Gets the current access token, fetching a new one if the current token is expired or unavailable
    /// </summary>
    /// <returns>The current valid access token string</returns>
    string GetToken();

    /// <summary>
    /// Determines whether the current token has expired
    /// </summary>
    /// <returns><c>true</c> if the token is expired or unavailable; otherwise, <c>false</c></returns>
    bool IsTokenExpired();

    /// <summary>
    /// Sets an MSAL token for the service
    /// </summary>
    /// <param name="token">The MSAL access token to use</param>
    /// <exception cref="ArgumentException">Thrown when token is null or empty</exception>
    void SetMsalToken(string token);

    /// <summary>
    /// Sets the tenancy ID for cross-tenancy requests
    /// </summary>
    /// <param name="tenancyId">The tenancy ID to use for Active Client requests</param>
    void SetTenancyId(Guid tenancyId);

    /// <summary>
    /// Sets MSAL credentials including both access token and optional PRIVERIO licence
    /// </summary>
    /// <param name="token">The MSAL access token</param>
    /// <param name="priverioLicence">Optional PRIVERIO licence to include in request headers</param>
    void SetMsalCredentials(string token, string priverioLicence);

    /// <summary>
    /// Registers a callback for MSAL token refresh
    /// </summary>
    /// <param name="onRefresh">The callback function to execute when token refresh is needed. Should return the new token.</param>
    void OnMsalTokenRefresh(Func<Task<string>> onRefresh);

    /// <summary>
    /// Invokes the MSAL token refresh callback manually
    /// </summary>
    /// <returns>A task representing the asynchronous operation</returns>
    Task InvokeMsalTokenRefreshAsync();
}
