using System.Net;
using System.Text;
using BriteNex.Client.Caching;
using BriteNex.Client.Extensions;
using BriteNex.Client.Options;
using BriteNex.Client.Services;
using BriteNex.Client.Signing;
using BriteNex.OpenApi.Common.Enums;
using Microsoft.Extensions.Options;
using Renrolor.Platform.Exceptions;

namespace BriteNex.Client;

/// <summary>
/// Keeps signed copies of offline-capable responses and serves them when the gateway can't be
/// reached. A cached copy is only served while unexpired, for the expected consumer signature, and
/// when its signature verifies against a trusted key.
/// </summary>
internal class OfflineCacheHandler : DelegatingHandler
{
    private readonly IOfflineCacheService _cacheService;
    private readonly ISignatureValidatorFactory _signatureValidatorFactory;
    private readonly IJwksService _jwksService;
    private readonly OfflineStateMachine _offlineStateMachine;
    private readonly IBifrostClientLogger _logger;
    private readonly OfflineCacheOptions _options;

    public OfflineCacheHandler(
        IOfflineCacheService cacheService,
        ISignatureValidatorFactory signatureValidatorFactory,
        IJwksService jwksService,
        OfflineStateMachine offlineStateMachine,
        IBifrostClientLogger logger,
        IOptions<BifrostClientOptions> options)
    {
        _cacheService = cacheService;
        _signatureValidatorFactory = signatureValidatorFactory;
        _jwksService = jwksService;
        _offlineStateMachine = offlineStateMachine;
        _logger = logger;
        _options = options.Value.OfflineCache;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (!request.IsOfflineCapable() || request.RequestUri is null)
        {
            return await base.SendAsync(request, cancellationToken);
        }

        // Responses checked against the gateway key set need that key set cached first; the key set
        // request itself is checked against the embedded key, so this does not recurse.
        if (request.GetOfflineSigningKey() == SigningKeyType.JsonWebKeySet)
        {
            await _jwksService.InitializeAsync(cancellationToken);
        }

        HttpResponseMessage response;
        try
        {
            response = await base.SendAsync(request, cancellationToken);
        }
        catch (Exception ex) when (ex.IsOfflineFallbackException() && !cancellationToken.IsCancellationRequested)
        {
            _offlineStateMachine.GoOffline();
            var cached = await LoadTrustedResponseAsync(request, cancellationToken);
            if (cached is null)
            {
                throw;
            }

            return cached;
        }

        if (response.StatusCode.IsOfflineFallbackStatusCode())
        {
            _offlineStateMachine.GoOffline();
            var cached = await LoadTrustedResponseAsync(request, cancellationToken);
            if (cached is null)
            {
                return response;
            }

            response.Dispose();
            return cached;
        }

        _offlineStateMachine.GoOnline();

        if (response.StatusCode == HttpStatusCode.NotFound)
        {
            _cacheService.DeleteResponse(request.Method, request.RequestUri);
        }
        else if (response.IsSuccessStatusCode)
        {
            // Unsigned responses give no cached response and are not kept.
            var cachedResponse = await response.ToCachedResponseAsync(
                request.GetEffectiveConsumerSignature(_options.ConsumerSignature), cancellationToken);
            if (cachedResponse != null)
            {
                await _cacheService.SaveResponseAsync(request.Method, request.RequestUri, cachedResponse, cancellationToken);
            }
        }

        return response;
    }

    private async Task<HttpResponseMessage?> LoadTrustedResponseAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var cached = await _cacheService.LoadResponseAsync(request.Method, request.RequestUri!, cancellationToken);
        if (cached is null)
        {
            return null;
        }

        if (cached.IsExpired())
        {
            _logger.LogWarning($"Cached response for {request.RequestUri} has expired");
            return null;
        }

        if (!IsExpectedConsumer(request, cached))
        {
            _logger.LogWarning($"Cached response for {request.RequestUri} was issued for another consumer");
            return null;
        }

        var validator = await _signatureValidatorFactory.CreateAsync(request.GetOfflineSigningKey(), cancellationToken);
        if (validator is null || !validator.ValidateSignature(cached))
        {
            _logger.LogWarning($"Cached response for {request.RequestUri} failed signature validation");
            return null;
        }

        _logger.LogTrace($"Serving cached response for {request.RequestUri}");
        return new HttpResponseMessage((HttpStatusCode)cached.StatusCode)
        {
            Content = new StringContent(cached.Content ?? string.Empty, Encoding.UTF8, "application/json"),
            RequestMessage = request
        };
    }

    /// <summary>
    /// With a consumer signature configured, only copies issued for it are served; the previous
    /// signature is also accepted during a rotation, unless the request overrides the signature.
    /// </summary>
    private bool IsExpectedConsumer(HttpRequestMessage request, CachedResponse cached)
    {
        var expected = request.GetEffectiveConsumerSignature(_options.ConsumerSignature);
        if (string.IsNullOrEmpty(expected))
        {
            return true;
        }

        return cached.ConsumerSignature == expected
               || (!request.HasConsumerSignatureOverride()
                   && !string.IsNullOrEmpty(_options.PreviousConsumerSignature)
                   && cached.ConsumerSignature == _options.PreviousConsumerSignature);
    }
}
