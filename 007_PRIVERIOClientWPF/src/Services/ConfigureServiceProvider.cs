/*
 * Builds the application's dependency injection container from objects the caller has already
 * created plus the client's own service types. Caller-made objects are registered as fixed
 * singletons, the other services are registered as singleton types for the container to construct,
 * and option blocks are filled from the passed-in config, config path, registry helper and
 * elevation flag. Each configure delegate runs when its option type is first read, not here, so it
 * reads the config object at that later moment. The built provider is returned and shared by
 * everything resolved from it.
 */
#region using Directives

using System;
using System.Linq;
using System.Management;
using System.Security.Principal;
using WELTERIA.PRIVERIO.Authentication;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Link;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.Notification.Options;
using PRIVERIO.Generated.Config;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.Notification.Services;
using PRIVERIO.Client.Notification.Factories;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Options;
using PRIVERIO.Client.DomainModel.Services;
using PRIVERIO.Client.DomainModel.Services.Options;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.OperationalStatus.Handlers;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.OperationalStatus.Services;

#endregion

namespace PRIVERIO.Client.WPF.Services
{
	/// <summary>
	/// Configuration for the dependency injection container.
	/// </summary>
	internal static class ConfigureServiceProvider
	{
		/// <summary>
		/// Configures the services.
		/// </summary>
		/// <param name="configPath">The config path.</param>
		/// <param name="logger">The logger.</param>
		/// <param name="priverioLink">The PRIVERIO link.</param>
		/// <param name="bifrostApiService">The bifrost API service.</param>
		/// <param name="config">The user configuration.</param>
		/// <param name="connectivityHelper">The connectivity helper.</param>
		/// <param name="registryKeyHelper">The registry key helper.</param>
		/// <param name="licenceService">The licence service.</param>
		/// <param name="proxyWrapper">Retrieves proxy information.</param>
		/// <param name="applicationPaths">Retrieves all PRIVERIO paths.</param>
		/// <param name="policyService">Gets policies from the JSON file.</param>
		/// <returns>A service provider.</returns>
		public static IServiceProvider ConfigureServices(string configPath, ILog logger, IPriverioLink priverioLink, IBifrostApiService bifrostApiService, IConfig config, IConnectivityHelper connectivityHelper,
			IRegistryKeyHelper registryKeyHelper, ILicenceService licenceService, IProxyWrapper proxyWrapper, IApplicationPaths applicationPaths, IPolicyService policyService, bool runStateIsElevated)
		{
			// Create a service collection
			ServiceCollection services = new ServiceCollection();

			// Register services
			services.AddSingleton(logger);
			// Instances registered this way are handed back unchanged on every resolve, and the
			// container does not dispose them when it is disposed, so the caller keeps ownership.
			services.AddSingleton(config);
			services.AddSingleton(priverioLink);
			services.AddSingleton(bifrostApiService);
			services.AddSingleton(connectivityHelper);
			services.AddSingleton(proxyWrapper);
			services.AddSingleton(licenceService);
			services.AddSingleton(applicationPaths);
			services.AddSingleton(policyService);
			
			// Registering a configure delegate makes IOptions<SupportPackageServiceOptions>
			// available to constructors; the same config path is reused further down as the base
			// file for the config generator.
			services.Configure<SupportPackageServiceOptions>(o =>
			{
				o.ConfigPath = configPath;
			});

			// Each type registered here is created once, on first request, and then shared.
			// Registration order does not affect resolution, so a service may depend on one
			// registered further down; if the same interface were registered twice, the later
			// registration would win.
			services.AddSingleton<ISupportPackageArtifactScanService, SupportPackageArtifactScanService>();
			services.AddSingleton<ISupportPackageUiService, SupportPackageUiService>();
			services.AddSingleton<ISupportPackageService, SupportPackageService>();
			services.AddSingleton<IDumpFileScannerService, DumpFileScannerService>();
			services.AddSingleton<IProcessService, ProcessService>();
			services.AddSingleton<IUserDatabaseScannerService, UserDatabaseFileScannerService>();
			services.AddSingleton<ICacheScannerService, CacheScannerService>();
			services.AddSingleton<ILogFileScannerService, LogFileScannerService>();
			services.AddSingleton<IRegistryWatchService, RegistryWatchService>();
			services.AddSingleton<IShutdownService, ShutdownService>();
			// 10000 milliseconds gives the registry watch service a poll interval of 10 seconds.
			services.Configure<RegistryWatchServiceOptions>(o =>
			{
				o.PollIntervalTimespan = TimeSpan.FromMilliseconds(10000);
			});

			//notification services configuration
			services.Configure<NotificationSystemHandlerOptions>(o =>
			{
				// Config values are whole seconds turned into TimeSpan values; for example a
				// config value of 30 becomes a 30-second retry delay.
				o.RetryDelayInterval = TimeSpan.FromSeconds(config.UiNotificationSystemHandlerRetryIntervalSecs);
				o.ChannelUrlTimeoutInterval = TimeSpan.FromSeconds(config.UiNotificationSystemHandlerChannelUrlTimeoutSecs);
			});

			services.Configure<CloudResourceHandlerOptions>(o =>
			{
				o.RetryDelayInterval = TimeSpan.FromSeconds(config.UiNotificationCloudResourceHandlerRetryIntervalSecs);
			});

			services.Configure<NotificationChannelHandlerOptions>(o =>
			{ 
				o.SubscriptionExpiryCheckInterval = TimeSpan.FromSeconds(config.UiNotificationChannelHandlerSubscriptionExpiryCheckIntervalSecs);
				o.IdealSubscriptionTimeoutInterval = TimeSpan.FromSeconds(config.UiNotificationChannelHandlerIdealSubscriptionTimeoutSecs);
				o.ConfirmationTimeoutInterval = TimeSpan.FromSeconds(config.UiNotificationChannelHandlerConfirmationTimeoutSecs);
				o.HealthCheckInterval = TimeSpan.FromSeconds(config.UiNotificationChannelHandlerHealthCheckIntervalSecs);
				o.AuthenticationFailureRetryDelay = TimeSpan.FromSeconds(config.UiNotificationChannelHandlerAuthenticationFailureRetrySecs);
			   
			});

			services.Configure<PriverioEndpointHandlerOptions>(o =>
			{ 
				o.MaximumOfflineWithoutDeltaInterval = TimeSpan.FromSeconds(config.UiNotificationMaximumOfflineWithoutDeltaIntervalSecs);
			});

			services.Configure<WnsNotifyClientWrapperOptions>(o =>
			{ 
				// The elevation flag from the caller is the only option in this group not taken
				// from config; it tells the notify client wrapper whether the process runs
				// elevated.
				o.IsRunStateElevated = runStateIsElevated;
			});

			// The same registry helper instance is also captured by the version options below, so
			// both uses see one object.
			services.AddSingleton(registryKeyHelper);
			services.AddSingleton<IRunTimeInstallerService, RunTimeInstallerService>();
			services.AddSingleton<INotifyApiService, NotifyApiService>();
			services.AddSingleton<IHandlerFactory, HandlerFactory>();
			services.AddSingleton<IPriverioNotificationService, PriverioNotificationService>();
			services.AddSingleton<INotifyClientWrapper, WnsNotifyClientWrapper>();

			services.Configure<PriverioVersionOptions>(o =>
			{ 
				o.PriverioVersion = registryKeyHelper.GetStringValue("Version") ?? "0.0.0.0";
			});

			//telemetry service section configuration
			services.AddSingleton<IHttpTelemetryClient, HuginnHttpTelemetryClient>();
			services.AddSingleton<ITelemetryQueue, TelemetryQueue>();
			// Timeouts follow the same seconds-to-TimeSpan rule as the notification options, while
			// the error threshold is cast to int from the config value.
			services.Configure<TelemetryServiceOptions>(o =>
			{
				o.ProcessCancelledTimeout = TimeSpan.FromSeconds(config.UiTelemetryProcessTimeoutSecs);
				o.RetryTimerTimeout = TimeSpan.FromSeconds(config.UiTelemetryRetryTimerTimeoutSecs);
				o.MaxErrorThreshold = (int)config.UiTelemetryMaxErrorsThreshold;
			});
			// TelemetryService is registered once under its concrete type and the three interfaces
			// below resolve it through that registration, so all three share one instance and its
			// state; registering each interface with its own implementation type would create
			// three separate instances.
			services.AddSingleton<TelemetryService>();
			services.AddSingleton<ITelemetryService>(serviceProvider =>
				serviceProvider.GetRequiredService<TelemetryService>());
			services.AddSingleton<IProviderTelemetry>(serviceProvider =>
				serviceProvider.GetRequiredService<TelemetryService>());
			services.AddSingleton<IUITelemetry>(serviceProvider =>
				serviceProvider.GetRequiredService<TelemetryService>());

			// polling service
			services.Configure<PollingServiceOptions>(o => 
				o.PollingDelay = TimeSpan.FromSeconds(config.UiPollingIntervalSecs)
			);
			services.AddSingleton<IPollingService,PollingService>();

			// operation status services
			services.AddSingleton<IOperationalLevelStateHandler, OperationalLevelStateHandler>();
			services.AddSingleton<IHasNotificationStateHandler, HasNotificationStateHandler>();
			services.AddSingleton<IOperationStatusService, OperationStatusService>();

			// config generator service
			services.AddSingleton<IConfigGeneratorService, ConfigGeneratorService>();
			// These options hold the base config path plus a prefix, the current process id as a
			// string and a suffix, all passed together to the generator service.
			services.Configure<ConfigGeneratorOptions>(o =>
			{
				o.BaseConfigFile = configPath; 
				o.OutputConfigFilePrefix = "config"; 
				o.CurrentProcessId = Environment.ProcessId.ToString(); 
				o.OutputConfigFileSuffix = ".json";
			});

			// Build the service provider
			var serviceProvider = services.BuildServiceProvider();
			// With the default build options, a missing dependency surfaces only when a service
			// that needs it is first resolved, not at this call.
			return serviceProvider;
		}
	}
}
