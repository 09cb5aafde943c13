/*
 * Adds optional HttpClient pipeline pieces. Offline cache handlers and retry policies are added
 * only when their switch is on, while proxy routing is always applied when called.
 */
using BriteNex.Client.Authentication;
using BriteNex.Client.Polly;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;

namespace BriteNex.Client.Extensions;

internal static class HttpClientBuilderExtensions
{
    internal static IHttpClientBuilder AddOfflineCacheHandlers(this IHttpClientBuilder builder, bool isOfflineCacheEnabled)
    {
        if (!isOfflineCacheEnabled) return builder;

        // The header handler is registered first, so it is the outer handler and runs before the
        // cache handler on each request.
        return builder
               .AddHttpMessageHandler<OfflineRequestHeaderHandler>()
               .AddHttpMessageHandler<OfflineCacheHandler>();
    }

    internal static IHttpClientBuilder AddRetryPolicies(this IHttpClientBuilder builder, bool enableRetry)
    {
        if (!enableRetry) return builder;
        
        foreach (var policy in BifrostPolicyFactory.CreateAllPolicies())
            builder.AddPolicyHandler(policy);

        return builder;
    }

    internal static IHttpClientBuilder AddProxyHandling(this IHttpClientBuilder builder, IProxyWrapper proxy)
    {
        return builder
            .AddHttpMessageHandler<ProxyHandler>()
            .ConfigurePrimaryHttpMessageHandler(_ => new HttpClientHandler
            {
                AllowAutoRedirect = false,
                Proxy = proxy
            });
    }
}
