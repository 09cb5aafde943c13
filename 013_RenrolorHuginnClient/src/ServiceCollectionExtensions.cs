using System.Security.Cryptography.X509Certificates;
using Renrolor.Huginn.Client.Authentication;
using Renrolor.Huginn.Client.Options;
using Renrolor.Huginn.Client.Services;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Renrolor.Huginn.Client;

/// <summary>
/// Extension methods for configuring Huginn client services in the DI container.
/// </summary>
public static class ServiceCollectionExtensions
{
    private const string HuginnClientSection = "HuginnClient";
    private const string TelemetryBatchSection = "TelemetryBatch";

    /// <summary>
    /// Registers the Huginn client service and its dependencies.
    /// </summary>
    /// <param name="services">The service collection to add services to.</param>
    /// <param name="configuration">The application configuration containing the client settings.</param>
    /// <param name="proxyWrapper">Optional proxy wrapper. If null, a default proxy wrapper will be created.</param>
    /// <returns>The service collection for method chaining.</returns>
    public static IServiceCollection AddHuginnClient(this IServiceCollection services, IConfiguration configuration, IProxyWrapper? proxyWrapper = null)
    {
        // The same proxy instance is registered for injection and used by both primary handlers
        // below.
        IProxyWrapper proxy = proxyWrapper ?? new ProxyWrapper();
        services.AddSingleton(proxy);

        services.AddOptions();
        // Options bind from the "HuginnClient" and "TelemetryBatch" configuration sections.
        services.Configure<HuginnClientOptions>(configuration.GetSection(HuginnClientSection));
        services.Configure<TelemetryBatchOptions>(configuration.GetSection(TelemetryBatchSection));

        // One token service per container, so session credentials and tenancy id are shared by all
        // clients resolved from it.
        services.AddSingleton<IHuginnTokenService, HuginnTokenService>();
        services.AddTransient<AuthenticationDelegatingHandler>();
        services.AddTransient<ProxyHandler>();

        // Handlers run in registration order, so authentication wraps the proxy handler, which
        // wraps the primary handler.
        services
            .AddHttpClient<InternalHuginnClient>()
            .AddHttpMessageHandler<AuthenticationDelegatingHandler>()
            .AddHttpMessageHandler<ProxyHandler>()
            .ConfigurePrimaryHttpMessageHandler(_ => new HttpClientHandler()
            {
                AllowAutoRedirect = false,
                Proxy = proxy
            });

        // HttpClient for token refresh - without AuthenticationDelegatingHandler
        services.AddHttpClient("HuginnTokenService")
            .AddHttpMessageHandler<ProxyHandler>()
            .ConfigurePrimaryHttpMessageHandler(_ => new HttpClientHandler()
            {
                AllowAutoRedirect = false,
                Proxy = proxy
            });

        // Scoped, while the token service is a singleton and outlives each scope; the batch service
        // takes the scoped client, so it is scoped as well.
        services.AddScoped<IHuginnClient, HuginnClient>();
        services.AddScoped<ITelemetryBatchService, TelemetryBatchService>();
        return services;
    }
}
