/*
 * Adds a Bearer token to outgoing requests, unless the request carries an anonymous option set to
 * true, and then passes them down the handler chain. On a 401 it asks the token service whether
 * the token has expired, and only then does it run the optional refresh callback, fetch a new
 * token, reset the header and resend once. One semaphore per handler instance lets only one
 * request at a time set its header.
 */
using BriteNex.Client.Services;
using System.Net;
using System.Net.Http.Headers;

namespace BriteNex.Client.Authentication;

/// <summary>
/// Delegating handler that injects the Bearer token into API requests and handles 401 retry.
/// </summary>
internal class AuthenticationDelegatingHandler : DelegatingHandler
{
#pragma warning disable CA1416
    private IBifrostTokenService _bifrostTokenService;
#pragma warning restore CA1416
    private readonly SemaphoreSlim _semaphore;

    public AuthenticationDelegatingHandler(
#pragma warning disable CA1416
        IBifrostTokenService bifrostTokenService)
#pragma warning restore CA1416
    {
        _bifrostTokenService = bifrostTokenService;
        // An initial and maximum count of one makes this a mutex around reading and fetching the
        // token.
        _semaphore = new SemaphoreSlim(1, 1);
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Skip token injection for anonymous requests
        if (IsAnonymousRequest(request))
        {
            return await base.SendAsync(request, cancellationToken);
        }

        await SetAuthorizationHeaderAsync(request);

        var response = await base.SendAsync(request, cancellationToken);

        // Handle 401 with retry
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            // A 401 while the token is still reported valid is returned as it is, with no retry.
            if (_bifrostTokenService.IsTokenExpired())
            {
                // Try MSAL refresh if callback exists
                if (_bifrostTokenService.HasMsalRefreshCallback)
                {
                    await _bifrostTokenService.InvokeMsalTokenRefreshAsync();
                }

                // Fetch new token and retry
                await _bifrostTokenService.FetchTokenAsync();
                // This overwrites the header on the same request message, so the resend carries
                // the newly fetched token.
                await SetAuthorizationHeaderAsync(request);

                response = await base.SendAsync(request, cancellationToken);
            }
        }

        return response;
    }

    /// <summary>
    /// Checks if the request is marked as anonymous (skip auth).
    /// </summary>
    private static bool IsAnonymousRequest(HttpRequestMessage request)
    {
        const string key = "BriteNex.IsAnonymous";
        // This is true only when the option is present and true; a missing or false option means
        // the request gets a token.
        return request.Options.TryGetValue(new HttpRequestOptionsKey<bool>(key), out var isAnonymous) && isAnonymous;
    }

    private async Task SetAuthorizationHeaderAsync(HttpRequestMessage request)
    {
        try
        {
            await _semaphore.WaitAsync();

            var token = _bifrostTokenService.GetToken();
            
            if (string.IsNullOrEmpty(token))
            {
                // A null or empty token is fetched while the lock is held, so fetches from this
                // handler never overlap.
                token = await _bifrostTokenService.FetchTokenAsync();
            }

            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
