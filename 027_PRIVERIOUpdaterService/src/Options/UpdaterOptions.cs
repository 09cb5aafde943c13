/*
 * Settings bag for the updater service, holding timeouts, registry locations, policy source, HTTP
 * retry settings, file paths, self-update switches and logging. The properties are init-only, so
 * they can be set only when an instance is created. Default() builds the full set of values from
 * the machine's common application data folder and the application base directory. Every string
 * property falls back to an empty string rather than null when it is not set.
 */
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Options;

public sealed class UpdaterOptions
{
    public string UpdaterServiceName { get; init; } = string.Empty;
    public TimeSpan PollInterval { get; init; }
    public TimeSpan MsiInstallTimeout { get; init; }

    public string RegistryRootPath { get; init; } = string.Empty;
    public string UpdaterRegistryRootPath { get; init; } = string.Empty;
    public string LicenseKeyValueName { get; init; } = string.Empty;
    public string TenancyPolicyEndpointTemplate { get; init; } = string.Empty;
    public PolicySourceMode PolicySourceMode { get; init; }
    public string LocalPolicyResponsePath { get; init; } = string.Empty;
    public string UpdaterHttpUserAgent { get; init; } = string.Empty;
    /// <summary>
    /// Default() sets 5 retries for retriable HTTP calls, and RetriableHttpInitialDelay sets the
    /// first wait at 60 seconds.
    /// </summary>
    public int RetriableHttpMaxRetries { get; init; }
    public TimeSpan RetriableHttpInitialDelay { get; init; }
    public string StateFilePath { get; init; } = string.Empty;
    public string ArtifactStagingRootPath { get; init; } = string.Empty;
    public bool SelfUpdateEnabled { get; init; }
    public string SelfUpdateBootstrapPath { get; init; } = string.Empty;
    /// <summary>
    /// Defaults to one hour.
    /// </summary>
    public TimeSpan SxSUninstallAirGapDuration { get; init; }
    public string LogDirectoryPath { get; init; } = string.Empty;
    public string LogContext { get; init; } = string.Empty;
    public WELTERIA.PRIVERIO.Logger.LogLevel LogLevel { get; init; }

    public static UpdaterOptions Default()
    {
        // Resolved on each call, so the state, staging, self-update and log paths follow the
        // machine's common application data folder rather than a fixed drive.
        var productDataRoot = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        // The state file, the staging folder and the self-update bootstrap all sit under one
        // shared Updater folder, with logs in a sibling Logs folder.
        var defaultStatePath = System.IO.Path.Combine(productDataRoot, "WELTERIA Cloud", "Cloud Drive Mapper", "Updater", "state.json");
        var defaultStagingPath = System.IO.Path.Combine(productDataRoot, "WELTERIA Cloud", "Cloud Drive Mapper", "Updater", "Staging");
        var defaultLogPath = System.IO.Path.Combine(productDataRoot, "WELTERIA Cloud", "Cloud Drive Mapper", "Logs");
        // The policy source defaults to Local, reading response.json next to the executable, and
        // the endpoint template is left empty. Self-update is off by default.
        return new UpdaterOptions
        {
            UpdaterServiceName = "PRIVERIO Updater Service",
            PollInterval = TimeSpan.FromMinutes(5),
            MsiInstallTimeout = TimeSpan.FromMinutes(20),
            RegistryRootPath = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper",
            UpdaterRegistryRootPath = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper\Updater",
            LicenseKeyValueName = "LicenseKey",
            TenancyPolicyEndpointTemplate = string.Empty,
            PolicySourceMode = PolicySourceMode.Local,
            LocalPolicyResponsePath = System.IO.Path.Combine(AppContext.BaseDirectory, "response.json"),
            UpdaterHttpUserAgent = "PRIVERIO.Updater.Service/1.0",
            RetriableHttpMaxRetries = 5,
            RetriableHttpInitialDelay = TimeSpan.FromSeconds(60),
            StateFilePath = defaultStatePath,
            ArtifactStagingRootPath = defaultStagingPath,
            SelfUpdateEnabled = false,
            SelfUpdateBootstrapPath = System.IO.Path.Combine(
                productDataRoot, "WELTERIA Cloud", "Cloud Drive Mapper", "Updater", "SelfUpdate", "PRIVERIO.Updater.Bootstrap.exe"),
            SxSUninstallAirGapDuration = TimeSpan.FromHours(1),
            LogDirectoryPath = defaultLogPath,
            LogContext = "UpdaterService",
            LogLevel = WELTERIA.PRIVERIO.Logger.LogLevel.Info
        };
    }
}
