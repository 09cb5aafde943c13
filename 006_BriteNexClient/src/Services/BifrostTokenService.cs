using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Authentication;
using BriteNex.Client.Constants;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Platform.Exceptions;
using Renrolor.Platform.Exceptions.Client.BadRequest.Msal;
using Renrolor.Platform.Exceptions.Models;
using IdentityModel.Client;
using Microsoft.Extensions.Options;

namespace BriteNex.Client.Services;
using System = global::System;

/// <summary>
/// Service for managing token lifecycle, including fetching, caching, and refreshing tokens.
/// </summary>
internal class BifrostTokenService : IBifrostTokenService
{
    private readonly HttpClient _httpClient;
    private readonly OfflineStateMachine _offlineStateMachine;
    private readonly IBifrostClientLogger _logger;
    private readonly BifrostClientOptions _options;

    private Func<Task<string>>? _onMsalTokenRefresh;
    private DateTime _expiresAt = DateTime.MinValue;
    private string _token = string.Empty;
    private int _refreshGeneration;

    /// <summary>
    /// Initializes a new instance of the <see cref="BifrostTokenService"/> class.
    /// </summary>
    /// <param name="httpClientFactory">The HTTP client factory.</param>
    /// <param name="offlineStateMachine">The offline state machine.</param>
    /// <param name="logger">The logger.</param>
    /// <param name="options">The client options.</param>
    public BifrostTokenService(
        IHttpClientFactory httpClientFactory,
        OfflineStateMachine offlineStateMachine,
        IBifrostClientLogger logger,
        IOptions<BifrostClientOptions> options)
    {
        _httpClient = httpClientFactory.CreateClient("BifrostTokenService");
        _offlineStateMachine = offlineStateMachine;
        _logger = logger;
        _options = options.Value;
        _httpClient.BaseAddress = new(options.Value.BaseUrl ?? throw new ArgumentNullException(nameof(options.Value.BaseUrl)));
    }

    /// <inheritdoc />
    public bool HasMsalRefreshCallback => _onMsalTokenRefresh != null;

    /// <inheritdoc />
    public async Task<string> FetchTokenAsync()
    {
        // While offline no request is made and callers get an empty string, not an exception, so
        // an empty result has to be treated as "no token".
        if (_offlineStateMachine.State == OfflineState.Offline)
        {
            _logger.LogTrace("Client is in offline state, returning empty token.");
            return string.Empty;
        }

        // Any grant type other than ClientCredentials takes the MSAL delegation path.
        var response = _options.GrantType == GrantType.ClientCredentials
            ? await GetCredentialFlowTokenAsync()
            : await GetMsalFlowTokenAsync();

        if (response.IsError)
        {
            // Offline-type failures are raised as LanlalorNetworkException before any retry, so the
            // refresh callback cannot hide a network outage from the offline fallback.
            ThrowIfOfflineFallback(response);

            // If MSAL token exchange failed and we have a refresh callback, try refreshing and retrying
            if (_options.GrantType == GrantType.Msal_delegation && _onMsalTokenRefresh != null)
            {
                // Only one refresh-and-retry is made. Non-network errors from the callback or the
                // retry are logged and dropped, so the error response still goes to the exception
                // builder below.
                try
                {
                    _logger.LogTrace("MSAL token exchange failed, invoking refresh callback and retrying.");
                    await InvokeMsalTokenRefreshAsync();
                    response = await GetMsalFlowTokenAsync();
                }
                catch (LanlalorNetworkException)
                {
                    _logger.LogWarning("Network error during MSAL retry, propagating for offline fallback.");
                    throw;
                }
                catch (Exception ex)
                {
                    _logger.LogWarning($"MSAL refresh retry failed: {ex.GetType().Name}: {ex.Message}");
                }
            }

            // The response may now come from the retry, or it may still be the first error if the
            // callback was missing or failed.
            if (response.IsError)
            {
                ThrowIfOfflineFallback(response);
                throw BuildTokenRequestException(response, isMsalFlow: _options.GrantType == GrantType.Msal_delegation);
            }
        }

        _token = response.AccessToken ?? string.Empty;
        // ExpiresIn is in seconds and is counted from the time the response arrives here. For
        // example, 3600 gives an expiry one hour from now.
        _expiresAt = DateTime.UtcNow.AddSeconds(response.ExpiresIn);

        // The refresh task is not awaited, so this method returns at once.
        if (_options.UseSilentRefresh)
            _ = ScheduleTokenRefreshAsync();

        return _token;
    }

    /// <inheritdoc />
    public async Task RefreshTokenAsync() => await FetchTokenAsync();

    /// <inheritdoc />
    public string GetToken()
    {
        // An expired token is cleared, so callers get an empty string instead of a stale token.
        if (IsTokenExpired())
            _token = string.Empty;

        return _token;
    }

    /// <inheritdoc />
    public bool IsTokenExpired() => _expiresAt < DateTime.UtcNow;

    /// <inheritdoc />
    public void SetMsalToken(string token)
    {
        _options.MsalToken = token;
        // Clear cache to force refresh with new MSAL token
        _token = string.Empty;
        // MinValue makes IsTokenExpired true, so GetToken returns empty until the next fetch.
        _expiresAt = DateTime.MinValue;
    }

    /// <inheritdoc />
    public void SetTenancyId(Guid tenancyId)
    {
        _options.TenancyId = tenancyId;
        // Clear cache to force refresh with new tenancy ID
        _token = string.Empty;
        _expiresAt = DateTime.MinValue;
    }

    /// <inheritdoc />
    public void SetMsalCredentials(string token, string priverioLicence)
    {
        _options.MsalToken = token;
        _options.MsalPriverioLicence = priverioLicence;
        // Clear cache to force refresh with new MSAL credentials
        _token = string.Empty;
        _expiresAt = DateTime.MinValue;
    }

    /// <inheritdoc />
    public void OnMsalTokenRefresh(Func<Task<string>> onRefresh) => _onMsalTokenRefresh = onRefresh;

    /// <inheritdoc />
    public async Task InvokeMsalTokenRefreshAsync()
    {
        // This does nothing when no callback is registered.
        if (_onMsalTokenRefresh != null)
        {
            var newToken = await _onMsalTokenRefresh();
            SetMsalToken(newToken);
        }
    }

    /// <summary>
    /// Offline-type exceptions and status codes become LanlalorNetworkException. When the response
    /// carries no exception, an HttpRequestException holding the status code is built so the status
    /// is kept.
    /// </summary>
    private static void ThrowIfOfflineFallback(TokenResponse response)
    {
        if ((response.Exception != null && response.Exception.IsOfflineFallbackException())
            || response.HttpStatusCode.IsOfflineFallbackStatusCode())
        {
            throw new LanlalorNetworkException(
                response.Exception ?? new HttpRequestException(
                    $"IDS returned {response.HttpStatusCode}",
                    null,
                    response.HttpStatusCode));
        }
    }

    /// <summary>
    /// Builds a client-side exception from an OIDC token endpoint error response.
    /// Parses the <c>error_description</c> JSON as ProblemDetails when available.
    /// Single source of truth for mapping IDS error responses to domain exceptions.
    /// </summary>
    /// <param name="response">The error response from the token endpoint. Must have <see cref="TokenResponse.IsError"/> true.</param>
    /// <param name="isMsalFlow">Whether this was an MSAL delegation flow (determines exception type for unstructured errors).</param>
    private static Exception BuildTokenRequestException(TokenResponse response, bool isMsalFlow)
    {
        // Try to extract ProblemDetails from error_description.
        if (ProblemDetailsParser.TryParse(response.ErrorDescription) is { } problemDetails)
        {
            // A status of 0 means no HTTP status is known, so it is reported as 400.
            return LanlalorExceptionFactory.CreateFromResponse(
                response.HttpStatusCode == 0 ? System.Net.HttpStatusCode.BadRequest : response.HttpStatusCode,
                problemDetails);
        }

        // Fallback: use error_description as plain text, IdentityModel's Error, or a generic message.
        var rawMessage = string.IsNullOrEmpty(response.ErrorDescription)
            ? response.Error ?? "Unknown token request error"
            : response.ErrorDescription;

        var message = Errors.GetTokenRequestErrorMessage(rawMessage);

        // Unstructured errors give an MSAL-specific exception only in the delegation flow.
        return isMsalFlow
            ? new LanlalorMsalAuthenticationException(new ProblemDetails { Detail = message })
            : new InvalidOperationException(message);
    }

    private async Task<string> GetAuthUrlAsync()
    {
        // A configured AuthUrl takes precedence and skips the metadata request.
        if (!string.IsNullOrEmpty(_options.AuthUrl))
            return _options.AuthUrl;

        if (!_options.TenancyId.HasValue)
            throw new ArgumentNullException(nameof(_options.TenancyId));

        // This relative path resolves against the BaseAddress set in the constructor.
        var metadataUrl = $"tenancies/{_options.TenancyId}/metadata";

        _logger.LogTrace($"Getting tenancy metadata for tenancy {_options.TenancyId}");

        var response = await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(() =>
            _httpClient.GetAsync(metadataUrl));
        await ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response);
        var json = await response.Content.ReadAsStringAsync();
        var metadata = BifrostJsonSerializer.Deserialize<TenancyMetadata>(json);
        // A metadata body without AuthUrl fails here instead of producing an empty token address.
        return metadata?.AuthUrl ?? throw new InvalidOperationException("AuthUrl not found in metadata");
    }

    /// <summary>
    /// Always returns the raw <see cref="TokenResponse"/> on IDS error (does not throw).
    /// Network errors throw <see cref="LanlalorNetworkException"/>.
    /// </summary>
    private async Task<TokenResponse> GetCredentialFlowTokenAsync()
    {
        if (string.IsNullOrEmpty(_options.ClientId))
            throw new ArgumentNullException(nameof(_options.ClientId));
        if (string.IsNullOrEmpty(_options.ClientSecret))
            throw new ArgumentNullException(nameof(_options.ClientSecret));

        var authUrl = await GetAuthUrlAsync();
        var tokenRequest = new ClientCredentialsTokenRequest
        {
            Address = Ids.ConnectTokenAddress(authUrl),
            ClientId = _options.ClientId,
            ClientSecret = _options.ClientSecret,
            Scope = _options.Scope
        };
        tokenRequest.Headers.Add(
            "Authorization",
            $"Basic {Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes($"{_options.ClientId}:{_options.ClientSecret}"))}");

        try
        {
            _logger.LogTrace($"Getting client credentials token for client {_options.ClientId}");

            return await _httpClient!.RequestClientCredentialsTokenAsync(tokenRequest);
        }
        catch (HttpRequestException ex) when (ex.InnerException is System.Net.Sockets.SocketException or System.IO.IOException)
        {
            // Only HttpRequestExceptions caused by socket or I/O errors are converted here. Other
            // HttpRequestExceptions propagate unchanged.
            throw new LanlalorNetworkException(ex);
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
        catch (System.IO.IOException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
    }

    /// <summary>
    /// Always returns the raw <see cref="TokenResponse"/> on IDS error (does not throw).
    /// Network errors throw <see cref="LanlalorNetworkException"/>.
    /// </summary>
    private async Task<TokenResponse> GetMsalFlowTokenAsync()
    {
        if (string.IsNullOrEmpty(_options.MsalToken))
            throw new ArgumentException("Token supplied was null or empty", nameof(_options.MsalToken));
        if (string.IsNullOrEmpty(_options.MsalPriverioLicence))
            throw new ArgumentException("Licence supplied was null or empty", nameof(_options.MsalPriverioLicence));
        if (string.IsNullOrEmpty(_options.Scope))
            throw new ArgumentNullException(nameof(_options.Scope));

        var authUrl = await GetAuthUrlAsync();
        // The grant type and client ID are fixed for this flow, and the ClientId option is not
        // sent with it.
        var tokenRequest = new TokenRequest
        {
            Address = Ids.ConnectTokenAddress(authUrl),
            GrantType = "msal_delegation",
            ClientId = "priverio-msal",
            Parameters =
            {
                { "token", _options.MsalToken },
                { "priverio_license", _options.MsalPriverioLicence },
                { "scope", _options.Scope }
            }
        };

        try
        {
            _logger.LogTrace($"Getting msal grant token for client {_options.ClientId}");

            return await _httpClient.RequestTokenAsync(tokenRequest);
        }
        catch (HttpRequestException ex) when (ex.InnerException is System.Net.Sockets.SocketException or System.IO.IOException)
        {
            throw new LanlalorNetworkException(ex);
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
        catch (System.IO.IOException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
    }

    private async Task ScheduleTokenRefreshAsync()
    {
        // Refresh is timed one minute before expiry, so a 3600 s token waits about 59 minutes.
        // Tokens that last a minute or less are not rescheduled.
        var generation = Interlocked.Increment(ref _refreshGeneration);
        var timeout = _expiresAt - DateTime.UtcNow - TimeSpan.FromMinutes(1);

        if (timeout.TotalMilliseconds > 0)
        {
            await Task.Delay(timeout);
            // A newer schedule replaces this one, so only the latest chain keeps running.
            if (generation != Volatile.Read(ref _refreshGeneration))
                return;
            // FetchTokenAsync schedules the next refresh itself, so refreshes keep chaining while
            // silent refresh is on.
            await FetchTokenAsync();
        }
    }
}
