/*
 * Registers the client and its supporting services for dependency injection from the
 * "BifrostClient" configuration section. The two public entry points differ only in the retry flag
 * passed to the shared core. Caller-supplied proxy wrapper, logger and HAR capture instances
 * replace the defaults. Offline-cache services are registered only when a cache path is
 * configured, and that same flag shapes both the typed and named HttpClient pipelines.
 */
using BriteNex.Client.Authentication;
using BriteNex.Client.Extensions;
using BriteNex.Client.Options;
using BriteNex.Client.Services;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Options;
using BriteNex.Client.Har;

namespace BriteNex.Client;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddBifrostClient(this IServiceCollection services,
        IConfiguration configuration,
        IProxyWrapper? proxyWrapper = null,
        IBifrostClientLogger? logger = null,
        IHarFileCaptureService? harCaptureService = null)
    {
        return AddBifrostClientCore(services, configuration, true, proxyWrapper, logger, harCaptureService);
    }

    public static IServiceCollection AddBifrostClientWithoutRetry(this IServiceCollection services,
        IConfiguration configuration,
        IProxyWrapper? proxyWrapper = null,
        IBifrostClientLogger? logger = null,
        IHarFileCaptureService? harCaptureService = null)
    {
        return AddBifrostClientCore(services, configuration, false, proxyWrapper, logger, harCaptureService);
    }

    private static IServiceCollection AddBifrostClientCore(this IServiceCollection services,
        IConfiguration configuration,
        bool enableRetry,
        IProxyWrapper? proxyWrapper = null,
        IBifrostClientLogger? logger = null,
        IHarFileCaptureService? harCaptureService = null)
    {
        // The default wrapper forwards its messages to logger.LogTrace; with no logger passed they
        // are dropped, since the DefaultBifrostClientLogger registered below is not used here.
        var proxyWrapperInstance = proxyWrapper ?? new ProxyWrapper(log =>
        {
            logger?.LogTrace(log);
        });

        services.AddSingleton(proxyWrapperInstance);
        if (logger != null)
        {
            services.AddSingleton(logger);
        }
        else
        {
            services.AddSingleton<IBifrostClientLogger, DefaultBifrostClientLogger>();
        }

        if(harCaptureService != null)
        {
            services.AddSingleton(harCaptureService);
        }
        else
        {
            services.AddSingleton<IHarFileCaptureService, HarFileCaptureService>();
        }

        // Data-annotation validation runs when the options value is first resolved, not at
        // registration.
        services.AddOptions<BifrostClientOptions>()
            .Bind(configuration.GetSection("BifrostClient"))
            .ValidateDataAnnotations();

        services.AddSingleton<IBifrostTokenService, BifrostTokenService>();
        services.AddTransient<AuthenticationDelegatingHandler>();
        services.AddTransient<ProxyHandler>();
        services.AddSingleton(new OfflineStateMachine());

        // Binds the section eagerly just to decide registrations; a missing section gives null and
        // disables the cache.
        var clientOptions = configuration.GetSection("BifrostClient").Get<BifrostClientOptions>();
        var useOfflineCache = !string.IsNullOrEmpty(clientOptions?.OfflineCache.CachePath);

        if (useOfflineCache)
        {
            services.AddSingleton<IOfflineCacheService, OfflineCacheService>();
            services.AddSingleton<Signing.ISignatureValidatorFactory, Signing.SignatureValidatorFactory>();
            services.AddSingleton<IJwksService, JwksService>();
            services.AddTransient<OfflineCacheHandler>();
            services.AddTransient<OfflineRequestHeaderHandler>();
        }

        // Handlers added through AddHttpMessageHandler wrap in registration order, first added
        // outermost, so authentication sits outside whatever the retry and proxy steps add.
        services.AddHttpClient<InternalBifrostClient>()
            .AddOfflineCacheHandlers(useOfflineCache)
            .AddHttpMessageHandler<AuthenticationDelegatingHandler>()
            .AddRetryPolicies(enableRetry)
            .AddProxyHandling(proxyWrapperInstance);

        // The token service's named client has the same pipeline without the authentication
        // handler.
        services.AddHttpClient("BifrostTokenService")
            .AddOfflineCacheHandlers(useOfflineCache)
            .AddRetryPolicies(enableRetry)
            .AddProxyHandling(proxyWrapperInstance);

        // Scoped facade; typed HttpClient registrations are transient, so each BifrostClient
        // receives its own InternalBifrostClient, and header changes such as SetSessionId affect
        // only that instance.
        services.AddScoped<IBifrostClient, BifrostClient>();
        return services;
    }
}
