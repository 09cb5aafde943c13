/*
 * Builds the dependency-injection container for the provider layer. Shared services and settings
 * are registered as singletons, then each concrete IProvider and IEndpoint class in the loaded
 * assemblies is registered. Classes marked with HttpClientRequiredAttribute also get a named
 * HttpClient with a retry policy and a fixed handler chain. ConfigureHttpClientHandler swaps the
 * innermost network handler, and the factory it stores is read each time a client's primary
 * handler is built, not when CreateServiceProvider runs. The resulting ProviderFactory gets the
 * same type lists and proxy wrapper used here, so it can only create types found during this scan.
 */
using Priverio.Providers.ProviderManager;
using Priverio.Providers.ProviderManager.HttpHandlers;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Services;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.Streams;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Polly;
using Polly.Extensions.Http;
using System.Reflection;

namespace Lanlalor.Priverio.Providers;

public static class Bootstrapper
{
    /// <summary>
    /// The default returns null, which makes the primary handler fall back to a plain
    /// HttpClientHandler.
    /// </summary>
    private static Func<HttpMessageHandler?> _httpMessageHandlerFactory = () => null;

    public static void ConfigureHttpClientHandler(Func<HttpMessageHandler?> handlerFactory)
    {
        _httpMessageHandlerFactory = handlerFactory;
    }

    public static IServiceProvider CreateServiceProvider(ILogger logger, IConfigProvider configProvider, ICheckOutManager checkOut, ResiliencySettings resiliencySettings)
    {
        var services = new ServiceCollection();

        // register configs
        var proxyWrapper = new ProxyWrapper();

        services.AddSingleton<IProxyWrapper>(proxyWrapper);
        services.AddMemoryCache();
        services.AddSingleton(logger);
        services.AddSingleton(configProvider);
        services.AddSingleton(checkOut);
        services.AddSingleton(resiliencySettings);
        services.AddSingleton<IHttpTelemetryDispatcher, HttpTelemetryDispatcher>();

        // register stream services
        services.AddTransient<Lanlalor.Providers.Types.Streams.IFileDownloader, Lanlalor.Providers.Types.Streams.FileDownloader>();
        services.AddTransient<Lanlalor.Providers.Types.Streams.IFileUploader, Lanlalor.Providers.Types.Streams.FileUploader>();

        // Both instances are registered under one interface: resolving IEnumerable gives both,
        // while a single resolve gives the later one.
        services.AddSingleton<ICacheStorageTypeExecutionHelper>(new CacheStorageTypeExecutionHelper("LocalCacheStorage"));
        services.AddSingleton<ICacheStorageTypeExecutionHelper>(new CacheStorageTypeExecutionHelper("Microsoft365CacheStorage"));
        services.AddSingleton<IRemoteCacheService, RemoteCacheService>();

        // This setting is process-wide: afterwards, any JsonConvert call without explicit settings
        // uses camelCase names and omits nulls.
        JsonConvert.DefaultSettings = () => new JsonSerializerSettings()
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        var providers = GetProviderTypes<IProvider>();

        foreach (var t in providers)
        {
            // Providers are singletons, so each provider type has one shared instance in this
            // container.
            services.AddSingleton(t);

            var pta = t.GetCustomAttributes(inherit: false);

            // This matches the exact attribute type declared on the class itself (inherit is
            // false), so a derived attribute type or an attribute on a base class does not add a
            // client.
            if (pta.Any(x => x.GetType() == typeof(HttpClientRequiredAttribute)))
                services.AddProviderHttpClient(t.FullName, resiliencySettings, logger, proxyWrapper);
        }

        var endpoints = GetProviderTypes<IEndpoint>();

        foreach (var e in endpoints)
        {
            // Endpoints are transient, so each resolve yields a fresh instance.
            services.AddTransient(e);

            var ea = e.GetCustomAttributes(inherit: false);
            if (ea.Any(x => x.GetType() == typeof(HttpClientRequiredAttribute)))
                services.AddProviderHttpClient(e.FullName, resiliencySettings, logger, proxyWrapper);
        }

        // The factory is built lazily on first resolve, with the container passed in so it can
        // resolve the registered provider and endpoint types.
        services.AddSingleton<IProviderFactory>(serviceProvider => new ProviderFactory(serviceProvider, providers, endpoints, proxyWrapper));

        return services.BuildServiceProvider();
    }
    
    /// <summary>
    /// Only assemblies already loaded into the current AppDomain are scanned, and interfaces and
    /// abstract classes are skipped.
    /// </summary>
    private static List<Type> GetProviderTypes<T>()
    {
        var providerInterface = typeof(T);

        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(x => x.GetTypes())
            .Where(p => providerInterface.IsAssignableFrom(p) && p.IsClass && !p.IsAbstract).ToList();
    }

    /// <summary>
    /// This runs once per marked type, and the client is named by the type's full name, which is
    /// how that type's code can request its own configured client.
    /// </summary>
    private static IServiceCollection AddProviderHttpClient(this IServiceCollection services, string name, ResiliencySettings resiliencySettings, ILogger logger, IProxyWrapper proxyWrapper)
    {
        services.AddSingleton<IHttpRequestScheduler, HttpRequestScheduler>();
        
        services.AddTransient<TraceHandler>();
        services.AddTransient<TelemetryHandler>();
        services.AddTransient<ErrorLoggingHandler>();
        services.AddTransient<ConcurrencyHandler>();
        services.AddTransient<ProxyHandler>();

        // Earlier entries wrap later ones: the retry policy is outermost and replays the whole
        // chain. On each attempt the Trace through Proxy handlers run in the listed order, and the
        // primary handler sends the request last.
        services
            .AddHttpClient(name, httpClient =>
            {
                // timeout on provider level
                httpClient.Timeout = resiliencySettings.HttpTimeout;
            })
            // WARN: order matters!
            .AddPolicyHandler((sp , request) => PollyPoliciesStore.GetRetryPolicy(request, resiliencySettings, logger))
            .AddHttpMessageHandler<TraceHandler>()
            .AddHttpMessageHandler<TelemetryHandler>()
            .AddHttpMessageHandler<ErrorLoggingHandler>()
            .AddHttpMessageHandler<ConcurrencyHandler>()
            .AddHttpMessageHandler<ProxyHandler>()
            .ConfigurePrimaryHttpMessageHandler(_ =>
            {
                // A non-null result from the configured factory replaces the default. The default
                // does not follow redirects and routes traffic through the shared proxy wrapper.
                return _httpMessageHandlerFactory() ?? new HttpClientHandler
                {
                    AllowAutoRedirect = false,
                    Proxy = proxyWrapper
                };
            });

        return services;
    }
}
