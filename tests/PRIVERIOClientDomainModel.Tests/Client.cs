/*
 * Builds one client object graph per instance. The concrete services are created by hand in
 * dependency order, and those same instances are registered as singletons, so anything resolved
 * from Services shares the objects the test holds. Telemetry, polling, operational status and
 * config generation are left to the container, which builds them when first resolved.
 * CreateApplication combines these with a new spawn-core service, so each call gives a new
 * Application over the same shared services.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.Common.UiHostLink;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using PRIVERIO.Client.DomainModel.Services;
using PRIVERIO.Client.DomainModel.Services.Options;
using PRIVERIO.Client.OperationalStatus.Handlers;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.OperationalStatus.Services;
using PRIVERIO.Generated.Config;
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Welteria.ProxyDiscovery;

namespace PRIVERIOClientDomainModel.Tests;

/// <summary>
/// The client's objects joined as 007's App.OnStartup and ConfigureServiceProvider join them, with the
/// Windows-only pieces replaced: registry reads come from a dictionary and the network list has no
/// networks.
/// </summary>
internal sealed class Client
{
    /// <summary>
    /// Log, Config and Proxy are set by their initializers before the constructor body runs, so the
    /// constructor can pass them on.
    /// </summary>
    public ILog Log { get; } = new Log();
    public Config Config { get; } = new();
    public RegistryKeyHelper Registry { get; }
    public ApplicationPaths ApplicationPaths { get; }
    public ProxyWrapper Proxy { get; } = new();
    public PriverioLinkGrpc Link { get; }
    public UiHostLinkGrpc UiHostLink { get; }
    public ConnectivityHelper Connectivity { get; }
    public BifrostApiService Bifrost { get; }
    public LicenceService Licence { get; }
    public PolicyService Policy { get; }
    public ServiceProvider Services { get; }

    public Client(string apiBaseUrl = "", string licenceKey = "")
    {
        // This is set before BifrostApiService and PolicyService are built, because both receive
        // Config; by default it is empty.
        Config.ApiBaseUrl = apiBaseUrl;
        Registry = new RegistryKeyHelper(Log, new RegistryValues { ["LicenseKey"] = licenceKey, ["Version"] = "4.5.6.7" });
        var vdi = new VDIHelper(Config, false);
        ApplicationPaths = new ApplicationPaths(vdi, Registry, "1");
        Link = new PriverioLinkGrpc(new PriverioLinkListener(Log));
        UiHostLink = new UiHostLinkGrpc(new UiHostLinkListener(Log));
        Connectivity = new ConnectivityHelper(Log, new NoNetworks(), Proxy);
        Bifrost = new BifrostApiService(Log, Config, ApplicationPaths, Registry, Proxy, "device-1");
        // Bifrost must exist before LicenceService and PolicyService, which both take it.
        Licence = new LicenceService(Bifrost, Registry);
        Policy = new PolicyService(Log, Config, ApplicationPaths, Registry, new EnvironmentVariableHelper(), Bifrost);

        var services = new ServiceCollection();
        // Log's declared type is ILog, so it is registered under ILog.
        services.AddSingleton(Log);
        services.AddSingleton<IConfig>(Config);
        services.AddSingleton<IPriverioLink>(Link);
        services.AddSingleton<IBifrostApiService>(Bifrost);
        services.AddSingleton<IConnectivityHelper>(Connectivity);
        services.AddSingleton<IProxyWrapper>(Proxy);
        services.AddSingleton<ILicenceService>(Licence);
        // This interface's namespace is not imported here, so it is named in full.
        services.AddSingleton<PRIVERIO.Client.Common.Interfaces.IApplicationPaths>(ApplicationPaths);
        services.AddSingleton<IPolicyService>(Policy);
        services.AddSingleton<IRegistryKeyHelper>(Registry);
        services.Configure<PriverioVersionOptions>(o => o.PriverioVersion = Registry.GetStringValue("Version") ?? "0.0.0.0");
        services.AddSingleton<IHttpTelemetryClient, HuginnHttpTelemetryClient>();
        services.AddSingleton<ITelemetryQueue, TelemetryQueue>();
        services.Configure<TelemetryServiceOptions>(o =>
        {
            o.RetryTimerTimeout = TimeSpan.FromSeconds(60);
            o.MaxErrorThreshold = 3;
        });
        // One TelemetryService instance sits behind the concrete type and both interfaces, so
        // resolving any of the three gives the same object.
        services.AddSingleton<TelemetryService>();
        services.AddSingleton<ITelemetryService>(sp => sp.GetRequiredService<TelemetryService>());
        services.AddSingleton<IProviderTelemetry>(sp => sp.GetRequiredService<TelemetryService>());
        services.Configure<PollingServiceOptions>(o => o.PollingDelay = TimeSpan.FromSeconds(60));
        services.AddSingleton<IPollingService, PollingService>();
        services.AddSingleton<IOperationalLevelStateHandler, OperationalLevelStateHandler>();
        services.AddSingleton<IHasNotificationStateHandler, HasNotificationStateHandler>();
        services.AddSingleton<IOperationStatusService, OperationStatusService>();
        services.AddSingleton<IConfigGeneratorService, ConfigGeneratorService>();
        services.Configure<ConfigGeneratorOptions>(o => o.OutputConfigFilePrefix = "config");
        Services = services.BuildServiceProvider();
    }

    public Application CreateApplication()
    {
        // A new VDIHelper is passed here, not the one ApplicationPaths was built with.
        var spawnCore = new SpawnCoreService("config.json", Config, new VDIHelper(Config, false), ApplicationPaths, Log, Registry, "1", Services);
        return new Application(Config, Log, ApplicationPaths, Link, UiHostLink, spawnCore, Bifrost, Policy, Connectivity, Licence, Services, Proxy);
    }

    /// <summary>Registry values by name, whatever hive or key is asked for.</summary>
    private sealed class RegistryValues : Dictionary<string, object>, IRegistryKeyOperations
    {
        /// <summary>
        /// Hive and key path are ignored, so a name is found wherever it is asked for; an absent
        /// name yields null.
        /// </summary>
        public object? RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName) => TryGetValue(valueName, out var v) ? v : null;
        /// <summary>
        /// Every key reports no subkeys.
        /// </summary>
        public string[] GetSubKeyNames(RegistryHive registryHive, string keyPath) => [];
    }

    private sealed class NoNetworks : INetworkListManagerWrapper
    {
        /// <summary>
        /// An empty list means the connectivity helper sees no connected networks.
        /// </summary>
        public IEnumerable<INetworkWrapper> GetConnectedNetworks() => [];
    }
}
