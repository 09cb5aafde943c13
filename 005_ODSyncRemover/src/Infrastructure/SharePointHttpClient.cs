/*
 * Asks a SharePoint site whether it is excluded from offline sync clients, sending a bearer token
 * through a proxy-aware HttpClient. The client is built once, with ProxyHandler in front of an
 * HttpClientHandler that uses the same proxy, and disposing this class disposes that whole chain.
 */
using System.Net.Http.Headers;
using System.Text.Json;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class SharePointHttpClient : ISharePointClient
{
    private readonly HttpClient _httpClient;
    private readonly ILog _log;

    public SharePointHttpClient(IProxyWrapper proxyWrapper, ILog log)
    {
        _log = log;
        var httpClientHandler = new HttpClientHandler
        {
            Proxy = proxyWrapper
        };
        var proxyHandler = new ProxyHandler(proxyWrapper)
        {
            InnerHandler = httpClientHandler
        };
        _httpClient = new HttpClient(proxyHandler, disposeHandler: true);
    }

    public async Task<bool> IsExcludedFromOfflineClientAsync(string webUrl, string bearerToken)
    {
        try
        {
            // The token and Accept header are set on the shared client's defaults, so they stay in
            // effect until the next call replaces them.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var endpoint = $"{webUrl.TrimEnd('/')}/_api/web/ExcludeFromOfflineClient";
            var response = await _httpClient.GetAsync(endpoint);
            if (!response.IsSuccessStatusCode)
            {
                return false;
            }

            var content = await response.Content.ReadAsStringAsync();
            using var doc = JsonDocument.Parse(content);
            // Only a success status with a JSON value of true gives true; a missing value gives
            // false, and a non-boolean value throws into the catch, which also gives false.
            if (doc.RootElement.TryGetProperty("value", out var valueElem))
            {
                return valueElem.GetBoolean();
            }
            return false;
        }
        catch (Exception ex)
        {
            _log.WriteWarning("Failed to check ExcludeFromOfflineClient for {0}: {1}", null, nameof(IsExcludedFromOfflineClientAsync), webUrl, ex.Message);
            return false;
        }
    }

    public void Dispose() => _httpClient.Dispose();
}
