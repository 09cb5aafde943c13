using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Http;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Builder class to specify an HTTP request. Once built, use request.SendAsync(client) to send the request using an HttpClientWrapper.
    /// </summary>
    public class HttpClientWrapperRequestBuilder
    {
        /// <summary>
        /// Request being built; the fluent setters change it in place, so the builder and any
        /// caller holding the message share one object.
        /// </summary>
        HttpRequestMessage _request;
        HttpTelemetryContext _telemetryContext;
        HttpClientCallbacks _callbacks;
        /// <summary>
        /// Defaults to ResponseContentRead (the enum's zero value) until WithCompletionOption is
        /// called, so the body is buffered unless streaming is asked for.
        /// </summary>
        HttpCompletionOption _httpCompletionOption;
        /// <summary>
        /// Defaults to TimeSpan.Zero when WithCacheLifetime is never called.
        /// </summary>
        TimeSpan _cacheLifetime;
        CacheSession _cacheSession;

        public HttpRequestMessage Request => _request;
        public HttpTelemetryContext TelemetryContext => _telemetryContext;
        public HttpClientCallbacks Callbacks => _callbacks;
        public HttpCompletionOption HttpCompletionOption => _httpCompletionOption;
        public TimeSpan CacheLifetime => _cacheLifetime;
        public CacheSession CacheSession => _cacheSession;
        public bool AllowRetry => _allowRetry;
        /// <summary>
        /// Retries are allowed unless WithAllowRetry(false) is called.
        /// </summary>
        bool _allowRetry = true;

        /// <summary>
        /// Initialises the HTTP request builder
        /// </summary>
        /// <param name="request">The HttpRequestMessage to wrap</param>
        public HttpClientWrapperRequestBuilder(HttpRequestMessage request)
        {
            // No null check; a null message only fails later, when WithContent or a send touches
            // it.
            _request = request;
        }

        /// <summary>
        /// Adds the Telemetry context to the request, see <see cref="HttpTelemetryContext"/>
        /// </summary>
        /// <param name="context">Telemetry context</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithTelemetry(HttpTelemetryContext context)
        {
            _telemetryContext = context;
            return this;
        }

        /// <summary>
        /// Sets the callbacks to be run before and after the HTTP request is sent. See <see cref="HttpClientCallbacks"/>.
        /// </summary>
        /// <param name="callbacks">Collection of callbacks</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithCallbacks(HttpClientCallbacks callbacks)
        {
            _callbacks = callbacks;
            return this;
        }

        /// <summary>
        /// Sets the cache lifetime for an in-memory HTTP cache, see <see cref="IHttpCache"/>
        /// </summary>
        /// <param name="cacheLifetime">The lifetime of the entry (any mutable request within this period will retrieve from the cache)</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithCacheLifetime(TimeSpan cacheLifetime)
        {
            _cacheLifetime = cacheLifetime;
            return this;
        }

        /// <summary>
        /// Sets the in-flight HTTP cache for any jobs begun prior to this request, see <see cref="InFlightHttpCache"/>
        /// </summary>
        /// <param name="cacheSession">Cache session</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithCacheSession(CacheSession cacheSession)
        {
            _cacheSession = cacheSession;
            return this;
        }

        /// <summary>
        /// Sets whether this request may be retried.
        /// </summary>
        /// <param name="allowRetry">True to allow retries</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithAllowRetry(bool allowRetry)
        {
            _allowRetry = allowRetry;
            return this;
        }

        /// <summary>
        /// Sets HttpCompletionOption, which determines whether the HTTP body is buffered or not
        /// </summary>
        /// <param name="option">HTTP completion option</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithCompletionOption(HttpCompletionOption option)
        {
            _httpCompletionOption = option;
            return this;
        }

        /// <summary>
        /// Adds HTTP content, e.g. a file to upload (see https://docs.microsoft.com/en-us/dotnet/api/system.net.http.httpcontent)
        /// </summary>
        /// <param name="content">HTTP content</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithContent(HttpContent content)
        {
            // Replaces any content set earlier, including JSON from WithContentAsJSON; the last
            // content setter called wins.
            _request.Content = content;
            return this;
        }

        /// <summary>
        /// Adds content given an object to serialise using Json-Newtonsoft (https://www.newtonsoft.com/json)
        /// </summary>
        /// <param name="requestBody">Request body in the form of an object</param>
        /// <param name="serializerSettings">JSON serialization settings -- this can override the default one we use</param>
        /// <returns>Pointer to this instance</returns>
        public HttpClientWrapperRequestBuilder WithContentAsJSON(object requestBody, JsonSerializerSettings? serializerSettings = null)
        {
            // With null settings, JsonConvert falls back to its default settings. The body is sent
            // as UTF-8 with media type application/json.
            _request.Content = new StringContent(JsonConvert.SerializeObject(requestBody, serializerSettings), Encoding.UTF8, "application/json");
            return this;
        }

        /// <summary>
        /// Build an HTTP request given a pre-existing HttpRequestMessage
        /// </summary>
        /// <param name="request">HTTP request message</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder BasedOn(HttpRequestMessage request)
        {
            // Wraps the given message without copying it, so later builder calls change the
            // caller's message.
            return new HttpClientWrapperRequestBuilder(request);
        }

        /// <summary>
        /// Builds an HTTP GET request given a URL
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder Get(string url)
        {          
            return new HttpClientWrapperRequestBuilder(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>
        /// Builds an HTTP DELETE request given a URL
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder Delete(string url)
        {
            return new HttpClientWrapperRequestBuilder(new HttpRequestMessage(HttpMethod.Delete, url));
        }

        /// <summary>
        /// Builds an HTTP POST request given a URL
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder Post(string url)
        {
            return new HttpClientWrapperRequestBuilder(new HttpRequestMessage(HttpMethod.Post, url));
        }

        /// <summary>
        /// Builds an HTTP POST request given a URL and some content
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="requestBody">a c# binding for a JSON response</param>
        /// <param name="serializerSettings">JSON serialization settings -- this can override the default one we use</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder PostAsJSON(string url, object requestBody, JsonSerializerSettings? serializerSettings = null)
        {
            var b = new HttpClientWrapperRequestBuilder(new HttpRequestMessage(HttpMethod.Post, url));
            // The return value is ignored because WithContentAsJSON returns the same instance.
            b.WithContentAsJSON(requestBody, serializerSettings);
            return b;
        }

        /// <summary>
        /// Builds an HTTP PATCH request given a URL and some content
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="requestBody">a c# binding for a JSON response</param>
        /// <param name="serializerSettings">JSON serialization settings -- this can override the default one we use</param>
        /// <returns>HTTP request builder</returns>
        public static HttpClientWrapperRequestBuilder PatchAsJSON(string url, object requestBody, JsonSerializerSettings serializerSettings = null)
        {
            // Same as PostAsJSON except for the PATCH method.
            var b = new HttpClientWrapperRequestBuilder(new HttpRequestMessage(HttpMethod.Patch, url));
            b.WithContentAsJSON(requestBody, serializerSettings);
            return b;
        }
    
        /// <summary>
        /// Communicate with the endpoint using an HttpClient
        /// </summary>
        /// <param name="client">The client to use to connect to the endpoint</param>
        /// <param name="cancellationToken">A cancellation token to kill the request</param>
        /// <returns>HttpResponseMessage from HttpClient</returns>
        public async Task<HttpResponseMessage> SendAsync(HttpClientWrapper client, CancellationToken cancellationToken)
            => await client.SendAsync(this, cancellationToken);

        /// <summary>
        /// Overloaded version of call with a default cancellation token
        /// Communicate with the endpoint using an HttpClient
        /// </summary>
        /// <param name="client">The client to use to connect to the endpoint</param>
        /// <returns>HttpResponseMessage from HttpClient</returns>
        public async Task<HttpResponseMessage> SendAsync(HttpClientWrapper client)
            => await client.SendAsync(this, new CancellationToken());
    }
}
