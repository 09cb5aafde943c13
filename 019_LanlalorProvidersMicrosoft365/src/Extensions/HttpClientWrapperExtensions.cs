/*
 * Extension methods on HttpClientWrapper that page through Microsoft Graph results and merge them
 * into one result. GetAllPagesAsync follows each page's NextLink with GETs that share one cache
 * session, merging every page into a single Children object. SearchAsync re-posts the same search
 * request, moving its From offset forward by Size while more results are reported. Both return the
 * last response along with the combined data, or the failing response with null.
 */
using System.Net.Http.Headers;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Extensions;

public static class HttpClientWrapperExtensions
{
    public static async Task<(HttpResponseMessage Response, Children<TItem>? Value)> GetAllPagesAsync<TItem>(
        this HttpClientWrapper httpClient,
        HttpTelemetryCategory telemetryCategory,
        string url,
        CancellationToken cancellationToken,
        int pageSize = 999,
        TimeSpan cacheLifetime = default,
        Action<string, int>? pageReceivedCallback = null,
        string? telemetryCategoryResourceId = null,
        bool allowRetry = true)
    {
        // A URL of "items?$filter=x" becomes "items?$filter=x&$top=999", and one without a query
        // becomes "items?$top=999".
        if (!url.Contains("$top="))
            url += url.Contains('?') ? $"&$top={pageSize}" : $"?$top={pageSize}";

        // Seeding NextLink with the start URL makes the first loop pass fetch it, and the loop
        // ends once the merged NextLink is empty.
        var firstEntry = new Children<TItem> { NextLink = url };
        HttpResponseMessage? response = null;
        var cacheSession = httpClient.CreateCacheSession();

        while (!string.IsNullOrEmpty(firstEntry.NextLink))
        {
            response = await httpClient.GetAsync(telemetryCategory, firstEntry.NextLink, cacheLifetime, cacheSession, telemetryCategoryResourceId, allowRetry);

            if (!response.IsSuccessStatusCode)
                return (response, default);

            var json = await response.Content.ReadAsStringAsync();
            var entry = JsonConvert.DeserializeObject<Children<TItem>>(await response.Content.ReadAsStringAsync());
            firstEntry.UpdateFrom(entry);

            // The callback receives the starting URL, not the page URL, along with the running
            // item count after merging.
            pageReceivedCallback?.Invoke(url, firstEntry.Value.Count);
        }

        httpClient.CompleteCacheSession(cacheSession);
        // A non-empty URL guarantees at least one request, so response is set here.
        return (response!, firstEntry);
    }

    public static async Task<(HttpResponseMessage Response, List<SearchResponseHit<TItem>>? Hits)> SearchAsync<TItem>(
        this HttpClientWrapper httpClient,
        HttpTelemetryCategory telemetryCategory,
        SearchRequestItem searchRequestItem,
        string? telemetryCategoryResourceId = null,
        bool allowRetry = true) where TItem : class
    {
        const string url = "v1.0/search/query";
        var searchRequest = new SearchRequest { Requests = [searchRequestItem] };

        HttpResponseMessage? response = null;
        var allHits = new List<SearchResponseHit<TItem>>();
        var fetchedAll = true;

        while (fetchedAll)
        {
            response = await httpClient.PostAsJsonAsync(telemetryCategory, url, searchRequest, telemetryCategoryResourceId: telemetryCategoryResourceId, allowRetry: allowRetry);

            if (!response.IsSuccessStatusCode)
                return (response, default);

            var searchResponse = JsonConvert.DeserializeObject<SearchResponse<TItem>>(await response.Content.ReadAsStringAsync());
            // Only the first value's first hits container is read.
            var searchResponseItem = searchResponse?.Value.FirstOrDefault()?.HitsContainers.FirstOrDefault();
            if (searchResponseItem?.Hits is not null)
            {
                allHits.AddRange(searchResponseItem.Hits);

                //Need to paging over results if more are available
                fetchedAll = searchResponseItem.MoreResultsAvailable;
                // This changes the caller's searchRequestItem, which is also the object serialized
                // on the next post.
                searchRequestItem.From += searchRequestItem.Size;
            }
            else
                break;
        }

        return (response!, allHits);
    }
}
