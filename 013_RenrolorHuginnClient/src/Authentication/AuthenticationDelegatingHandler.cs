using Renrolor.Huginn.Client.Services;
using System.Net;
using System.Net.Http.Headers;

namespace Renrolor.Huginn.Client.Authentication;

/// <summary>
/// Delegating handler that injects the Bearer token into API requests and handles 401 retry.
/// </summary>
internal class AuthenticationDelegatingHandler : DelegatingHandler
{
    private readonly IHuginnTokenService _huginnTokenService;
    private readonly SemaphoreSlim _semaphore;

    public AuthenticationDelegatingHandler(IHuginnTokenService huginnTokenService)
    {
        _huginnTokenService = huginnTokenService;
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

        // Only an expired token leads to a refresh and one retry; a 401 with a valid token is returned as it is.
        if (response.StatusCode == HttpStatusCode.Unauthorized && _huginnTokenService.IsTokenExpired())
        {
            if (_huginnTokenService.HasMsalRefreshCallback)
            {
                await _huginnTokenService.InvokeMsalTokenRefreshAsync();
            }

            await _huginnTokenService.FetchTokenAsync();
            await SetAuthorizationHeaderAsync(request);

            response = await base.SendAsync(request, cancellationToken);
        }

        return response;
    }

    /// <summary>
    /// Checks if the request is marked as anonymous (skip auth) by <see cref="InternalHuginnClient.CreateRequest"/>.
    /// </summary>
    private static bool IsAnonymousRequest(HttpRequestMessage request)
    {
        const string key = "Cor.Huginn.IsAnonymous";
        return request.Options.TryGetValue(new HttpRequestOptionsKey<bool>(key), out var isAnonymous) && isAnonymous;
    }

    private async Task SetAuthorizationHeaderAsync(HttpRequestMessage request)
    {
        // One caller at a time reads or fetches the token, so parallel requests without a token fetch in turn.
        await _semaphore.WaitAsync();
        try
        {
            var token = _huginnTokenService.GetToken();

            if (string.IsNullOrEmpty(token))
            {
                token = await _huginnTokenService.FetchTokenAsync();
            }

            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
