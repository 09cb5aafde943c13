using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using Microsoft.Extensions.Options;

namespace BriteNex.Client.Services;

/// <summary>
/// Service for retrieving and caching the JSON Web Key Set (JWKS) used for token validation.
/// </summary>
internal class JwksService : IJwksService
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IOptions<BifrostClientOptions> _options;
    private readonly IBifrostClientLogger _logger;

    // Helps cover the case on high concurrency
    private readonly SemaphoreSlim _initLock = new(1, 1);
    private static readonly JwksInitializationResult initializationFailure = new(false);
    private volatile bool _isInitialized;

    /// <summary>
    /// Initializes a new instance of the <see cref="JwksService"/> class.
    /// </summary>
    /// <param name="httpClientFactory">The HTTP client factory.</param>
    /// <param name="options">The client options.</param>
    /// <param name="logger">The logger.</param>
    public JwksService(
        IHttpClientFactory httpClientFactory,
        IOptions<BifrostClientOptions> options,
        IBifrostClientLogger logger)
    {
        _httpClientFactory = httpClientFactory;
        _options = options;
        _logger = logger;
    }

    /// <inheritdoc />
    public bool IsInitialized => _isInitialized;

    /// <inheritdoc />
    public void Reset() => _isInitialized = false;

    /// <inheritdoc />
    public async Task<JwksInitializationResult> InitializeAsync(CancellationToken cancellationToken = default)
    {
        // This fast path skips the lock, and the volatile field makes a completed initialization
        // visible to every thread.
        if (_isInitialized)
            return new JwksInitializationResult(true);

        await _initLock.WaitAsync(cancellationToken);

        try
        {
            // Checked again after taking the lock, since another caller may have finished
            // initializing while this one waited.
            if (_isInitialized)
                return new JwksInitializationResult(true);

            var isSuccessStatusCode = await FetchJwksAsync(cancellationToken);

            // A failed fetch leaves the flag false, so the next call tries again.
            _isInitialized = isSuccessStatusCode;

            return new JwksInitializationResult(isSuccessStatusCode);
        }
        catch (Exception ex)
        {
            _logger.LogError($"Exception caught when retrieving jwks key: {ex}");
            // Errors during the fetch, including cancellation, become a failure result instead of
            // being thrown. Cancellation while waiting for the lock happens before the try block
            // and does propagate.
            return initializationFailure;
        }
        finally
        {
            // The lock is released on every path, including early returns.
            _initLock.Release();
        }
    }

    /// <summary>
    /// Performs the HTTP fetch for the JWKS resource.
    /// </summary>
    private async Task<bool> FetchJwksAsync(CancellationToken cancellationToken)
    {
        _logger.LogTrace("Fetching jwks key from API");

        using var httpClient = _httpClientFactory.CreateClient("BifrostTokenService");
        httpClient.BaseAddress = new Uri(_options.Value.BaseUrl!);

        using var request = new HttpRequestMessage(HttpMethod.Get, "/jwks");
        // These option keys are plain strings and must match exactly wherever the request options
        // are read.
        request.Options.Set(new HttpRequestOptionsKey<bool>("BriteNex.IsAnonymous"), true);
        request.Options.Set(new HttpRequestOptionsKey<bool>("BriteNex.IsOfflineCapable"), true);
        request.Options.Set(new HttpRequestOptionsKey<string>("BriteNex.OfflineSigningKey"), "Embedded");

        using var response = await httpClient.SendAsync(request, cancellationToken);

        return response.IsSuccessStatusCode;
    }
}
