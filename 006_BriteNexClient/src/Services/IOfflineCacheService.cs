using System.Net.Http;
using BriteNex.Client.Caching;

namespace BriteNex.Client.Services;

/// <summary>
/// Service for managing offline cache of API responses.
/// </summary>
public interface IOfflineCacheService
{
    /// <summary>
    /// Gets whether offline cache is enabled.
    /// </summary>
    bool IsEnabled { get; }

    /// <summary>
    /// Saves a response to the offline cache.
    /// </summary>
    /// <param name="method">The HTTP method</param>
    /// <param name="requestUri">The request URI</param>
    /// <param name="response">The response to cache</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task SaveResponseAsync(
        HttpMethod method,
        Uri requestUri,
        CachedResponse response,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Loads a cached response from the offline cache.
    /// </summary>
    /// <param name="method">The HTTP method</param>
    /// <param name="requestUri">The request URI</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The cached response, or null if not found</returns>
    Task<CachedResponse?> LoadResponseAsync(
        HttpMethod method,
        Uri requestUri,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Loads the cached JSON Web Key Set (JWKS).
    /// </summary>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The cached JWKS response, or null if not found</returns>
    Task<CachedResponse?> LoadJsonWebKeySetAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a cached response from the offline cache.
    /// Useful when we know the cached data is stale (e.g., 404 response).
    /// </summary>
    /// <param name="method">The HTTP method</param>
    /// <param name="requestUri">The request URI</param>
    void DeleteResponse(HttpMethod method, Uri requestUri);

    /// <summary>
    /// Clears all cached responses.
    /// </summary>
    void ClearCache();
}
