/*
 * Runs the updater as a Windows service: it builds the file logger and updater options before the
 * host, registers them and every updater component as singletons in the dependency-injection
 * container, then starts the hosted UpdaterWorker. All components share one HttpClient and one
 * ILog instance, and the container builds each singleton lazily the first time something resolves
 * it, passing the registered dependencies to its constructor.
 */
using System.Diagnostics;
using System.Net;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Priverio.Common.Logging.Factory;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Options;
using PRIVERIO.Updater.Service.Security;
using PRIVERIO.Updater.Service.Security.Handlers;
using PRIVERIO.Updater.Service.Services;

internal class Program
{
    private static async Task Main(string[] args)
    {
        // On any other OS the process exits at once without logging, since no logger exists yet.
        if (!OperatingSystem.IsWindows())
        {
            return;
        }

        // The Windows session id of this process becomes part of the log file name.
        var currentSessionId = Process.GetCurrentProcess().SessionId.ToString();
        var options = UpdaterOptions.Default();
        var loggerFactory = new Priverio.Common.Logging.Factory.LoggerFactory();
        // Passing the real process id adds a pid segment to the log file name, so separate
        // processes started in the same second still write to separate files.
        var log = loggerFactory.GetLoggerInstance(
            options.LogDirectoryPath,
            options.LogLevel,
            options.LogContext,
            currentSessionId,
            Environment.ProcessId);

        var builder = Microsoft.Extensions.Hosting.Host.CreateApplicationBuilder(args);
        builder.Services.AddWindowsService(window =>
        {
            window.ServiceName = options.UpdaterServiceName;
        });
        // Registers the logger instance that is already built, so every component that takes ILog
        // writes through the same file sink.
        builder.Services.AddSingleton(log);
        builder.Services.AddSingleton(options);
        // A single shared HttpClient, created when first resolved, is injected into the poller,
        // the downloader and the tenancy policy provider below.
        builder.Services.AddSingleton(_ =>
        {
            // Requests go through the system default proxy and authenticate to both the proxy and
            // the server with the credentials of the account the service runs under.
            var handler = new HttpClientHandler
            {
                UseProxy = true,
                Proxy = WebRequest.DefaultWebProxy,
                UseDefaultCredentials = true,
                DefaultProxyCredentials = CredentialCache.DefaultCredentials
            };
            // disposeHandler: true makes the client own the handler, so disposing the client at
            // container shutdown also releases the handler.
            var client = new HttpClient(handler, disposeHandler: true);
            // A blank user agent leaves the header unset; ParseAdd throws if the configured value
            // is not a valid User-Agent string.
            if (!string.IsNullOrWhiteSpace(options.UpdaterHttpUserAgent))
            {
                client.DefaultRequestHeaders.UserAgent.ParseAdd(options.UpdaterHttpUserAgent);
            }

            return client;
        });
        builder.Services.AddSingleton<IRegistryKeyOperations, RegistryKeyOperations>();
        builder.Services.AddSingleton<IRegistryKeyHelper, RegistryKeyHelper>();
        builder.Services.AddSingleton<IRegistryVersionHelper, RegistryVersionHelper>();
        builder.Services.AddSingleton<IRegistryVersionStore, RegistryVersionStore>();
        builder.Services.AddSingleton<IStateStore, JsonStateStore>();
        builder.Services.AddSingleton<IProcessSnapshotProvider, ProcessSnapshotProvider>();
        builder.Services.AddSingleton<IPriverioActivitySafetyGate, PriverioActivitySafetyGate>();
        builder.Services.AddSingleton<ILegacyUninstallCommandRunner, LegacyUninstallCommandRunner>();
        builder.Services.AddSingleton<ILegacyRootUninstallMigration, LegacyRootUninstallMigration>();
        builder.Services.AddSingleton<IRegistryHiveReader, WindowsRegistryHiveReader>();
        builder.Services.AddSingleton<ILicenseKeyProvider, HklmLicenseKeyProvider>();
        builder.Services.AddSingleton<IMachinePolicyOverrideProvider, HklmPolicyOverrideProvider>();
        // These factories call the constructor directly with the shared HttpClient and options
        // instead of letting the container pick a constructor.
        builder.Services.AddSingleton<ITenancyDefaultPolicyProvider>(serviceProvider => new TenancyDefaultPolicyProvider(
            serviceProvider.GetRequiredService<HttpClient>(),
            serviceProvider.GetRequiredService<UpdaterOptions>()));
        builder.Services.AddSingleton<IUpdaterPolicyResolver, UpdaterPolicyResolver>();
        builder.Services.AddSingleton<IUpdateSchedulingEvaluator, UpdateSchedulingEvaluator>();
        builder.Services.AddSingleton<IOfflineChannelRegistryProvider, OfflineChannelRegistryProvider>();
        builder.Services.AddSingleton<IUpdateSourceResolver, UpdateSourceResolver>();
        builder.Services.AddSingleton<IDownloadSourceResolver, DownloadSourceResolver>();
        builder.Services.AddSingleton<IChannelVersionPoller>(serviceProvider => new ChannelVersionPoller(
            serviceProvider.GetRequiredService<HttpClient>(),
            serviceProvider.GetRequiredService<UpdaterOptions>()));
        builder.Services.AddSingleton<IArtifactDownloader>(serviceProvider => new ArtifactDownloader(
            serviceProvider.GetRequiredService<HttpClient>(),
            serviceProvider.GetRequiredService<UpdaterOptions>()));
        builder.Services.AddSingleton<IAuthenticodeSignatureVerifier, AuthenticodeSignatureVerifier>();
        builder.Services.AddSingleton<IArtifactIntegrityVerifier, ArtifactIntegrityVerifier>();
        builder.Services.AddSingleton<IArtifactStagingService, ArtifactStagingService>();
        builder.Services.AddSingleton<IMsiInstallExecutor, MsiInstallExecutor>();
        builder.Services.AddSingleton<IMsiInstallOrchestrator, MsiInstallOrchestrator>();
        builder.Services.AddSingleton<IUpdaterServiceProcessInfoProvider, UpdaterServiceProcessInfoProvider>();
        builder.Services.AddSingleton<ISelfUpdatePlanEvaluator, SelfUpdatePlanEvaluator>();
        builder.Services.AddSingleton<ISelfUpdateHookRunner, NoopSelfUpdateHookRunner>();
        builder.Services.AddSingleton<ISelfUpdateBootstrapLauncher, ProcessSelfUpdateBootstrapLauncher>();
        builder.Services.AddSingleton<ISelfUpdateOrchestrator, SelfUpdateOrchestrator>();
        builder.Services.AddSingleton<IDowngradeOrchestrator, DowngradeOrchestrator>();
        builder.Services.AddSingleton<ISxSOverwatchOrchestrator>(serviceProvider => new SxSOverwatchOrchestrator(
            serviceProvider.GetRequiredService<ILog>(),
            serviceProvider.GetRequiredService<IRegistryVersionStore>(),
            serviceProvider.GetRequiredService<IPriverioActivitySafetyGate>(),
            serviceProvider.GetRequiredService<ILegacyUninstallCommandRunner>(),
            serviceProvider.GetRequiredService<UpdaterOptions>()));
        builder.Services.AddSingleton<INonceStore, NonceStore>();
        builder.Services.AddSingleton<IProcessVerifier, PRIVERIO.Updater.Service.Security.AuthenticodeProcessVerifier>();
        builder.Services.AddSingleton<ICommandServer, NamedPipeCommandServer>();
        // Both handlers are registered under ICommandHandler; a consumer taking
        // IEnumerable<ICommandHandler> receives them in this order, while resolving a single
        // ICommandHandler yields the last one.
        builder.Services.AddSingleton<ICommandHandler, SetActiveVersionHandler>();
        builder.Services.AddSingleton<ICommandHandler, RollbackVersionHandler>();
        builder.Services.AddSingleton<ICommandDispatcher, CommandDispatcher>();
        // The host starts UpdaterWorker when it runs and stops it on shutdown.
        builder.Services.AddHostedService<UpdaterWorker>();

        var host = builder.Build();
        // Blocks until the host shuts down, for example when the service control manager stops the
        // service.
        await host.RunAsync();
    }
}
