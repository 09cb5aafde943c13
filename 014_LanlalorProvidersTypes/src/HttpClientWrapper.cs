/*
 * Sends HTTP requests through a shared HttpClient, adding optional response caching, telemetry
 * context and retry bookkeeping. Every convenience overload builds an
 * HttpClientWrapperRequestBuilder from its arguments and hands it to the builder's SendAsync with
 * this wrapper. SendAsync(builder) chooses SendWithCache when a cache lifetime is set and
 * InternalSendAsync otherwise. SendWithCache makes concurrent identical requests wait on a static
 * semaphore, so a cached success can be reused. InternalSendAsync merges per-request telemetry and
 * callbacks with the wrapper's defaults. It attaches them to the request for the retry pipeline
 * and keeps a per-method-and-URI retry counter in the memory cache. A CacheSession defers cache
 * writes until CompleteCacheSession is called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Http;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using Polly;

namespace Lanlalor.Providers.Types
{
    public class HttpClientWrapper
    {
        /// <summary>
        /// BaseAddress and DefaultRequestHeaders pass straight through, so setting them changes
        /// every later request sent by this client.
        /// </summary>
        private readonly HttpClient _client;
        /// <summary>
        /// Holds both cached HttpResponseCacheValue entries and the integer retry counters stored
        /// under "retry_" keys.
        /// </summary>
        private readonly IMemoryCache _memoryCache;
        /// <summary>
        /// Cancels every send; InternalSendAsync links it with any per-call token.
        /// </summary>
        private readonly CancellationToken _shutdownCancellationToken;
        /// <summary>
        /// Used as the media type when SendAsJsonAsync serialises a body.
        /// </summary>
        private readonly string _contentType;
        /// <summary>
        /// Mutable defaults read on every send; callers set their fields after construction to fill
        /// gaps the builder leaves null.
        /// </summary>
        private readonly HttpTelemetryContext _defaultTelemetryContext;
        private readonly HttpClientCallbacks _defaultCallbacks;
        
        /// <summary>
        /// Static, so requests for the same method, URL and body wait on one another across every wrapper
        /// instance.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> RequestsInProgress = new ConcurrentDictionary<string, SemaphoreSlim>();

        public Uri BaseAddress
        {
            get => _client.BaseAddress;
            set => _client.BaseAddress = value;
        }

        public HttpRequestHeaders DefaultRequestHeaders => _client.DefaultRequestHeaders;

        public HttpTelemetryContext DefaultTelemetryContext => _defaultTelemetryContext;

        public HttpClientCallbacks DefaultCallbacks => _defaultCallbacks;

        /// <summary>
        /// HTTP client wrapper with caching support
        /// </summary>
        /// <param name="client">HttpClient to use</param>
        /// <param name="memoryCache">Cache implementation</param>
        /// <param name="shutdownCancellationToken">Cancellation token shared between all HTTP requests. Will cancel all inflight requests too.</param>
        /// <param name="contentType">Default content type</param>
        public HttpClientWrapper(HttpClient client, IMemoryCache memoryCache, CancellationToken shutdownCancellationToken, string contentType = "application/json")
        {
            _client = client;
            _memoryCache = memoryCache;
            _shutdownCancellationToken = shutdownCancellationToken;
            // HttpHeaders.Add appends, so each wrapper built over the same HttpClient adds another
            // value to both headers.
            _client.DefaultRequestHeaders.Add("Accept", contentType);
            _client.DefaultRequestHeaders.Add("ContentType", contentType);
            _contentType = contentType;

            _defaultTelemetryContext = new HttpTelemetryContext();
            _defaultCallbacks = new HttpClientCallbacks();
        }

        public async Task<HttpResponseMessage> SendAsync(HttpClientWrapperRequestBuilder builder, CancellationToken cancellationToken)
        {
            // TimeSpan default is zero, so only a positive or negative lifetime turns caching on.
            if (builder.CacheLifetime != default)
            {
                return await SendWithCache(builder, cancellationToken);
            }

            return await InternalSendAsync(builder, cancellationToken);
        }

        /// <summary>
        /// Leaving cacheLifetime at its default means the request bypasses the cache.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsync(
            HttpTelemetryCategory telemetryCategory,
            HttpRequestMessage request,
            TimeSpan cacheLifetime = default,
            CacheSession cacheSession = default,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .BasedOn(request)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithCacheLifetime(cacheLifetime)
                .WithCacheSession(cacheSession)
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        /// <summary>
        /// Sets no cache lifetime, so requests from this overload are never cached.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsync(
            HttpTelemetryCategory telemetryCategory,
            HttpRequestMessage request,
            CancellationToken cancellationToken,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .BasedOn(request)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithAllowRetry(allowRetry)
                .SendAsync(this, cancellationToken);
        }

        /// <summary>
        /// Lets the caller pass a completion option such as ResponseHeadersRead, so a large body
        /// can be streamed rather than buffered first.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsync(
            HttpTelemetryCategory telemetryCategory,
            HttpRequestMessage request,
            HttpCompletionOption httpCompletionOption,
            CancellationToken cancellationToken,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .BasedOn(request)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithAllowRetry(allowRetry)
                .WithCompletionOption(httpCompletionOption)
                .SendAsync(this, cancellationToken);
        }

        /// <summary>
        /// A GET is cached only when cacheLifetime is non-zero; a session, if given, holds the
        /// write until completed.
        /// </summary>
        public async Task<HttpResponseMessage> GetAsync(
            HttpTelemetryCategory telemetryCategory,
            string url,
            TimeSpan cacheLifetime = default,
            CacheSession cacheSession = default,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .Get(url)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithCacheLifetime(cacheLifetime)
                .WithCacheSession(cacheSession)
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        public async Task<HttpResponseMessage> PostAsync(
            HttpTelemetryCategory telemetryCategory,
            string url,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .Post(url)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        /// <summary>
        /// The serialised body becomes part of the cache key, so different bodies to the same URL
        /// are cached apart.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsJsonAsync(
            HttpTelemetryCategory telemetryCategory,
            string url,
            object requestBody,
            TimeSpan cacheLifetime = default,
            CacheSession cacheSession = default,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true,
            JsonSerializerSettings serializerSettings = default)
        {
            return await HttpClientWrapperRequestBuilder
                .PostAsJSON(url, requestBody, serializerSettings)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithCacheLifetime(cacheLifetime)
                .WithCacheSession(cacheSession)
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        public async Task<HttpResponseMessage> PatchAsJsonAsync(
            HttpTelemetryCategory telemetryCategory,
            string url,
            object requestBody,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true,
            JsonSerializerSettings serializerSettings = default)
        {
            return await HttpClientWrapperRequestBuilder
                .PatchAsJSON(url, requestBody, serializerSettings)
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        /// <summary>
        /// Replaces any content already on the request with the body serialised by Newtonsoft.Json
        /// as UTF-8 in the wrapper's content type.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsJsonAsync(
            HttpTelemetryCategory telemetryCategory,
            HttpRequestMessage request,
            object requestBody,
            string telemetryCategoryResourceId = default,
            bool allowRetry = true)
        {
            return await HttpClientWrapperRequestBuilder
                .BasedOn(request)
                .WithContent(new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, _contentType))
                .WithTelemetry(new HttpTelemetryContext
                {
                    TelemetryCategory = telemetryCategory,
                    TelemetryCategoryResourceId = telemetryCategoryResourceId
                })
                .WithAllowRetry(allowRetry)
                .SendAsync(this);
        }

        public CacheSession CreateCacheSession()
        {
            return new CacheSession();
        }

        /// <summary>
        /// Writes every deferred item with its own lifetime; the list is not cleared, so completing
        /// a session twice writes the entries again.
        /// </summary>
        public void CompleteCacheSession(CacheSession session)
        {
            foreach (var sessionItem in session.Items)
            {
                _memoryCache.Set(sessionItem.CacheKey, sessionItem.Value, sessionItem.CacheLifetime);
            }
        }

        /// <summary>
        /// Reached only from SendAsync(builder) when the builder's CacheLifetime is non-zero.
        /// </summary>
        private async Task<HttpResponseMessage> SendWithCache(HttpClientWrapperRequestBuilder builder, CancellationToken cancellationToken)
        {
            var request = builder.Request;
            // The key is method, full URI and body, so headers are ignored.
            var body = request.Content == null ? string.Empty : "_" + await request.Content.ReadAsStringAsync();
            var cacheKey = $"{request.Method.Method}_{request.RequestUri}{body}";
            // Callers racing on the same key share one semaphore, so only one goes to the network
            // while the others wait and then find its cached result.
            var semaphore = RequestsInProgress.GetOrAdd(cacheKey, new SemaphoreSlim(1));
            // The wait is bounded by the cache lifetime, for example 30 seconds for a 30-second
            // lifetime.
            await semaphore.WaitAsync(builder.CacheLifetime);
            try
            {
                // A hit builds a new response message from the stored bytes and headers, so
                // callers never share a message or a content stream.
                var cachedValue = _memoryCache.Get<HttpResponseCacheValue>(cacheKey);
                if (cachedValue != null)
                {
                    return HttpResponseCacheValue.ToResponseMessage(cachedValue, request);
                }
                var response = await InternalSendAsync(builder, cancellationToken);
                // Only success responses are cached; failures go back to the caller and the next
                // identical call sends again.
                if (response.IsSuccessStatusCode)
                {
                    // Always true here because SendAsync routes to this method only with a
                    // non-zero lifetime.
                    if (builder.CacheLifetime != default)
                    {
                        cachedValue = await HttpResponseCacheValue.ToCacheValue(response);
                        // Until the session completes, other callers miss the cache and send their
                        // own request.
                        if (builder.CacheSession != null)
                        {
                            // If we are within a session do not cache until session is complete
                            builder.CacheSession.Items.Add(new CacheSessionItem(cacheKey, builder.CacheLifetime, cachedValue));
                        }
                        else
                        {
                            // save immediately as we are not in a session
                            _memoryCache.Set(cacheKey, cachedValue, builder.CacheLifetime);
                        }
                    }
                }
                return response;
            }
            finally
            {
                // The entry is removed after every use, so only callers that obtained this
                // semaphore before removal are held back; a later caller gets a fresh one.
                semaphore?.Release();
                RequestsInProgress.Remove(cacheKey, out _);
            }
        }

        /// <summary>
        /// Runs the actual send with the telemetry and retry context attached, and converts
        /// cancellation caused by shutdown into a ProviderException.
        /// </summary>
        private async Task<HttpResponseMessage> InternalSendAsync(HttpClientWrapperRequestBuilder builder, CancellationToken cancellationToken)
        {
            var request = builder.Request;

            // synthesise both tokens into one so we are cancellable in either case
            using var linkedSource = cancellationToken == default || cancellationToken == _shutdownCancellationToken
                ? null
                : CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _shutdownCancellationToken);
            cancellationToken = linkedSource?.Token ?? _shutdownCancellationToken;

            try
            {
                // Stops before any cache lookup or send if either token is already cancelled.
                cancellationToken.ThrowIfCancellationRequested();

                // Keyed by method and URI only, not body, so every request to the same URL with
                // the same method shares one counter.
                var retryCacheKey = $"retry_{request.Method.Method}_{request.RequestUri}";
                // Reads 0 when no counter is stored, so the first attempt starts at zero.
                var retryAttempt = _memoryCache.Get<int>(retryCacheKey);

                // Each telemetry field falls back to the default on its own; a builder that sets
                // only TelemetryCategory takes the other fields from DefaultTelemetryContext.
                var internalContext = new HttpInternalContext
                {
                    TelemetryContext = new HttpTelemetryContext
                    {
                        ApplicationId = builder.TelemetryContext?.ApplicationId ?? _defaultTelemetryContext.ApplicationId,
                        TelemetryCategory = builder.TelemetryContext?.TelemetryCategory ?? _defaultTelemetryContext.TelemetryCategory,
                        TelemetryCategoryResourceId = builder.TelemetryContext?.TelemetryCategoryResourceId ?? _defaultTelemetryContext.TelemetryCategoryResourceId,
                        EndpointType = builder.TelemetryContext?.EndpointType ?? _defaultTelemetryContext.EndpointType,
                        RemoteBackendService = builder.TelemetryContext?.RemoteBackendService ?? _defaultTelemetryContext.RemoteBackendService,
                        BifrostDriveId = builder.TelemetryContext?.BifrostDriveId ?? _defaultTelemetryContext.BifrostDriveId,
                        ProviderTenancyId = builder.TelemetryContext?.ProviderTenancyId ?? _defaultTelemetryContext.ProviderTenancyId
                    },
                    RetryContext = new HttpRetryContext
                    {
                        RetryAllowed = builder.AllowRetry,
                        RetryAttempt = retryAttempt,
                        HttpClient = _client,
                        HttpClientCallbacks = new HttpClientCallbacks
                        {
                            OnUnauthorized = builder.Callbacks?.OnUnauthorized ?? _defaultCallbacks.OnUnauthorized,
                        }
                    }
                };

                // Stores the context in the request options under the type's name, so code
                // handling this request can read it back by the same key.
                request.Options.Set(new HttpRequestOptionsKey<HttpInternalContext>(typeof(HttpInternalContext).Name),
                    internalContext);

                // Puts the same HttpRetryContext object into a Polly execution context, so retry
                // logic reading it shares state with internalContext.
                request.SetPolicyExecutionContext(new Context
                {
                    {typeof(HttpRetryContext).Name, internalContext.RetryContext}
                });

                var response = await _client.SendAsync(request, builder.HttpCompletionOption, cancellationToken);

                // A success clears the counter, so the next request to this URL starts again from
                // zero.
                if (response.IsSuccessStatusCode)
                {
                    _memoryCache.Remove(retryCacheKey);
                }
                else if (HttpExtensions.HttpStatusCodeToProviderError(response.StatusCode) == ProviderError.Retry)
                {
                    // Reads RetryAttempt back from the shared context object, so any change made
                    // to it during the send is what gets stored, with no expiry.
                    retryAttempt = internalContext.RetryContext.RetryAttempt;
                    _memoryCache.Set(retryCacheKey, retryAttempt);
                }

                return response;
            }
            catch (Exception e) when (e is TaskCanceledException || e is OperationCanceledException)
            {
                if (_shutdownCancellationToken.IsCancellationRequested)
                {
                    throw new ProviderException(ProviderError.ShutdownRequested);
                }
                throw;
            }
        }
    }

    /// <summary>
    /// Collects cache writes made during a session; Items is filled only by SendWithCache and
    /// flushed by CompleteCacheSession.
    /// </summary>
    public class CacheSession
    {
        public Guid Id { get; set; }

        internal List<CacheSessionItem> Items { get; } = new List<CacheSessionItem>();
    }

    /// <summary>
    /// Immutable record of one deferred cache write: key, lifetime and stored response.
    /// </summary>
    internal class CacheSessionItem
    {
        public string CacheKey { get; }

        public TimeSpan CacheLifetime { get; }

        public HttpResponseCacheValue Value { get; }

        public CacheSessionItem(string cacheKey, TimeSpan cacheLifetime, HttpResponseCacheValue value)
        {
            CacheKey = cacheKey;
            CacheLifetime = cacheLifetime;
            Value = value;
        }
    }

    /// <summary>
    /// Detached copy of a response that stays in the cache and is turned into a new message on each
    /// hit.
    /// </summary>
    internal class HttpResponseCacheValue
    {
        public HttpResponseMessage Response { get; }

        public byte[] Data { get; }

        public Dictionary<string, IEnumerable<string>> Headers { get; }

        public Dictionary<string, IEnumerable<string>> ContentHeaders { get; }

        public HttpResponseCacheValue(byte[] data,
            HttpResponseMessage cachableResponse,
            Dictionary<string, IEnumerable<string>> headers,
            Dictionary<string, IEnumerable<string>> contentHeaders)
        {
            Data = data;
            Response = cachableResponse;
            Headers = headers;
            ContentHeaders = contentHeaders;
        }

        /// <summary>
        /// Reads the whole body into memory and copies status, reason and version into a new
        /// message; headers with no values are left out.
        /// </summary>
        public static async Task<HttpResponseCacheValue> ToCacheValue(HttpResponseMessage response)
        {
            var data = await response.Content.ReadAsByteArrayAsync();
            var cachableResponse = new HttpResponseMessage
            {
                ReasonPhrase = response.ReasonPhrase,
                StatusCode = response.StatusCode,
                Version = response.Version
            };

            var headers = response.Headers
                .Where(x => x.Value != null && x.Value.Any())
                .ToDictionary(h => h.Key, h => h.Value);

            var contentHeaders = response.Content.Headers
                .Where(x => x.Value != null && x.Value.Any())
                .ToDictionary(h => h.Key, h => h.Value);

            return new HttpResponseCacheValue(data, cachableResponse, headers, contentHeaders);
        }

        /// <summary>
        /// Builds a new message from the stored values, so every cache hit gets its own instance.
        /// </summary>
        public static HttpResponseMessage ToResponseMessage(HttpResponseCacheValue cacheValue, HttpRequestMessage request)
        {
            // Copies status, reason and version so the cached Response object itself is never
            // handed out.
            var response = new HttpResponseMessage
            {
                ReasonPhrase = cacheValue.Response.ReasonPhrase,
                StatusCode = cacheValue.Response.StatusCode,
                Version = cacheValue.Response.Version
            };

            if (cacheValue.Headers != null)
            {
                foreach (var header in cacheValue.Headers)
                {
                    // TryAddWithoutValidation restores stored values as they are, without
                    // re-parsing them.
                    response.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            if (cacheValue.Data != null)
            {
                response.Content = new ByteArrayContent(cacheValue.Data);
            }

            if (cacheValue.ContentHeaders != null)
            {
                foreach (var header in cacheValue.ContentHeaders)
                {
                    response.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            // Points the rebuilt response at the current caller's request, not the request that
            // filled the cache.
            response.RequestMessage = request;

            return response;
        }
    }
}
