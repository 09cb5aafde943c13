/*
 * Gets and caches an access token by exchanging an MSAL identity token and licence through an
 * "msal_delegation" grant at a token endpoint taken from configuration or from tenancy metadata.
 * FetchTokenAsync drives the flow: GetMsalFlowTokenAsync resolves the auth URL and sends the
 * request, error responses become platform exceptions, and a success is cached with its expiry.
 * The setters write into the options instance and clear the cache, so the next fetch exchanges the
 * new credentials. With silent refresh on, each fetch starts a background task that fetches again
 * one minute before expiry.
 */
using System.Net.Sockets;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Huginn.Client.Constants;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Options;
using Renrolor.Platform.Exceptions;
using Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;
using Renrolor.Platform.Exceptions.Client.BadRequest.Msal;
using Renrolor.Platform.Exceptions.Models;
using IdentityModel.Client;
using Microsoft.Extensions.Options;

namespace Renrolor.Huginn.Client.Services;

internal class HuginnTokenService : IHuginnTokenService
{
    private readonly HttpClient _httpClient;
    private readonly HuginnClientOptions _options;
    /// <summary>
    /// Supplies a fresh MSAL identity token; it stays null until OnMsalTokenRefresh registers it.
    /// </summary>
    private Func<Task<string>>? _onMsalTokenRefresh;

    /// <summary>
    /// MinValue makes IsTokenExpired true until the first successful fetch.
    /// </summary>
    private DateTime _expiresAt = DateTime.MinValue;
    private string _token = string.Empty;

    public HuginnTokenService(IHttpClientFactory httpClientFactory, IOptions<HuginnClientOptions> options)
    {
        _httpClient = httpClientFactory.CreateClient("HuginnTokenService");
        _options = options.Value;

        // A null BaseUrl is rejected here, before the Uri is built; an empty or relative string
        // would fail in the Uri constructor instead.
        if (options.Value.BaseUrl is null)
        {
            throw new ArgumentNullException(nameof(options.Value.BaseUrl));
        }

        _httpClient.BaseAddress = new Uri(options.Value.BaseUrl);
    }

    public bool HasMsalRefreshCallback => _onMsalTokenRefresh is not null;

    public async Task<string> FetchTokenAsync()
    {
        var msalTokenResult = await GetMsalFlowTokenAsync();

        if (msalTokenResult.IsError)
        {
            throw BuildTokenRequestException(msalTokenResult);
        }

        _token = msalTokenResult.AccessToken ?? string.Empty;
        // Expiry counts from when the response arrives, so ExpiresIn 3600 puts it one hour after
        // now.
        _expiresAt = DateTime.UtcNow.AddSeconds(msalTokenResult.ExpiresIn);

        if (_options.UseSilentRefresh)
        {
            // The refresh is not awaited, and the fetch it makes schedules the next one, so
            // refreshes continue as a chain.
            _ = ScheduleTokenRefreshAsync();
        }

        return _token;
    }

    public async Task RefreshTokenAsync()
    {
        await FetchTokenAsync();
    }

    /// <summary>
    /// An expired token comes back as an empty string rather than stale; this method never fetches.
    /// </summary>
    public string GetToken()
    {
        if (IsTokenExpired())
        {
            _token = string.Empty;
        }

        return _token;
    }

    public bool IsTokenExpired()
    {
        // The comparison is strict, so a token is still valid at exactly its expiry instant.
        return _expiresAt < DateTime.UtcNow;
    }

    public void SetMsalToken(string token)
    {
        _options.MsalToken = token;

        // Invalidate cached access token so next FetchTokenAsync
        // exchanges the raw identity token again
        _token = string.Empty;
        _expiresAt = DateTime.MinValue;
    }

    public void SetTenancyId(Guid tenancyId)
    {
        _options.TenancyId = tenancyId;

        // Invalidate cached access token so next FetchTokenAsync
        // exchanges the raw identity token again
        _token = string.Empty;
        _expiresAt = DateTime.MinValue;
    }

    public void SetMsalCredentials(string token, string priverioLicence)
    {
        _options.MsalToken = token;
        _options.MsalPriverioLicence = priverioLicence;

        // Invalidate cached access token so next FetchTokenAsync
        // exchanges the raw identity token again
        _token = string.Empty;
        _expiresAt = DateTime.MinValue;
    }

    public void OnMsalTokenRefresh(Func<Task<string>> onRefresh)
    {
        _onMsalTokenRefresh = onRefresh;
    }

    /// <summary>
    /// Without a registered callback this does nothing; with one, it stores the new token and
    /// clears the cache but leaves fetching to the next FetchTokenAsync.
    /// </summary>
    public async Task InvokeMsalTokenRefreshAsync()
    {
        if (_onMsalTokenRefresh is not null)
        {
            var freshToken = await _onMsalTokenRefresh();
            SetMsalToken(freshToken);
        }
    }

    /// <summary>
    /// Problem details parsed from ErrorDescription are preferred, with status 0 mapped to 400;
    /// otherwise the message falls back from ErrorDescription to Error to fixed text.
    /// </summary>
    private static Exception BuildTokenRequestException(TokenResponse response)
    {
        var problemDetails = ProblemDetailsParser.TryParse(response.ErrorDescription);
        if (problemDetails is not null)
        {
            return LanlalorExceptionFactory.CreateFromResponse(
                (int)response.HttpStatusCode == 0 ? System.Net.HttpStatusCode.BadRequest : response.HttpStatusCode,
                problemDetails);
        }

        var errorMessage = string.IsNullOrEmpty(response.ErrorDescription)
            ? response.Error ?? "Unknown token request error"
            : response.ErrorDescription;

        return new LanlalorMsalAuthenticationException(new ProblemDetails
        {
            Detail = $"Token request failed: {errorMessage}"
        });
    }

    private async Task ScheduleTokenRefreshAsync()
    {
        // For a 3600-second token this waits about 59 minutes; a lifetime of 60 seconds or less
        // schedules nothing.
        var refreshTime = _expiresAt - DateTime.UtcNow - TimeSpan.FromMinutes(1);
        if (refreshTime.TotalMilliseconds > 0)
        {
            await Task.Delay(refreshTime);
            await FetchTokenAsync();
        }
    }

    /// <summary>
    /// The configured AuthUrl wins; otherwise the metadata is read by GET, relative to BaseUrl or
    /// under BifrostUrl when that is set.
    /// </summary>
    private async Task<string> GetAuthUrlAsync()
    {
        if (!string.IsNullOrEmpty(_options.AuthUrl))
        {
            return _options.AuthUrl;
        }

        var metadataUrl = string.IsNullOrEmpty(_options.BifrostUrl)
            ? $"tenancies/{_options.TenancyId}/metadata"
            : $"{_options.BifrostUrl}/tenancies/{_options.TenancyId}/metadata";

        var metadataResponse = await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(() =>
            _httpClient.GetAsync(metadataUrl));

        await ResponseExceptionHandler.EnsureSuccessOrThrowAsync(metadataResponse);

        var content = await metadataResponse.Content.ReadAsStringAsync();
        var metadata = BifrostJsonSerializer.Deserialize<MetadataResponse>(content);
        // A null body or a JSON body without authUrl both end in a configuration exception.
        return metadata?.AuthUrl
               ?? throw new LanlalorInvalidConfigurationException(new ProblemDetails
               {
                   Detail = "AuthUrl not found in metadata"
               });
    }

    private async Task<TokenResponse> GetMsalFlowTokenAsync()
    {
        // This check runs before any network call, because the metadata path needs the tenancy.
        if (_options.TenancyId == Guid.Empty)
        {
            throw new InvalidOperationException("TenancyId must be provided");
        }

        var authUrl = await GetAuthUrlAsync();

        var msalRequest = new TokenRequest
        {
            Address = Ids.ConnectTokenAddress(authUrl),
            GrantType = "msal_delegation",
            ClientId = "huginn-msal",
            Parameters =
            {
                { "token", _options.MsalToken },
                { "priverio_license", _options.MsalPriverioLicence },
                { "scope", _options.Scope }
            }
        };

        // Token errors come back inside TokenResponse and are handled by FetchTokenAsync; socket
        // and IO failures, bare or wrapped in HttpRequestException, become network exceptions.
        try
        {
            return await _httpClient.RequestTokenAsync(msalRequest);
        }
        catch (HttpRequestException ex) when (ex.InnerException is SocketException or IOException)
        {
            throw new LanlalorNetworkException(ex);
        }
        catch (SocketException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
        catch (IOException ex)
        {
            throw new LanlalorNetworkException(ex);
        }
    }
}
