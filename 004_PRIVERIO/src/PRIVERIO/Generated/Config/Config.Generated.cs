/*
 * Holds every runtime setting with its built-in default in a plain settable class implementing
 * IConfig. ConfigService.LoadConfig fills one from JSON or, if reading fails, takes a fresh
 * instance from DefaultConfig. It then applies LocalMachine registry overrides and %variable%
 * expansion to the properties that IConfig marks with ConfigRegistryOverride or
 * ConfigEnvironmentVariables. PrintNonDefaultValues compares a loaded instance property by
 * property against a fresh expanded one, so the initializers below are the baseline for what gets
 * logged as changed.
 */
namespace PRIVERIO.Generated.Config
{
    using Priverio.Common.Config.Enums;
    using Priverio.Common.Logging.Enums;
    using System;

    /// <summary>
    /// Registry overrides handle only bool, string, uint, ulong and enum properties; a marked
    /// property of any other type makes LoadConfigRegistryOverride throw NotSupportedException.
    /// Attributes must sit on the IConfig declarations, because ConfigService reflects over
    /// typeof(IConfig) rather than over this class.
    /// </summary>
    public class Config : IConfig
    {
        #region IDeveloper
        /// <summary>
        /// For a bool marked for override, registry text is parsed with bool.TryParse, and
        /// unparsable text keeps the current value. A DWORD is read only when no string exists, and
        /// any nonzero value means true.
        /// </summary>
        public bool WinFspLogEnabled { get; set; } = false;

        /// <summary>
        /// With no initializer the default is 0, and as a ulong it can exceed the 4,294,967,295
        /// ceiling of the uint sizes below. An override is read as a 32-bit signed integer and
        /// passed through Convert.ToUInt64, so a negative registry value throws OverflowException.
        /// </summary>
        public ulong FileCacheQuotaBytes { get; set; }

        public bool DatabaseNodesTaskDryRunOnly { get; set; } = false;

        public bool DatabaseDefragmentationOnStartup { get; set; } = false;

        public bool GrpcLogEnabled { get; set; } = false;

        public bool DriveForbiddenRemountAllowed { get; set; } = false;

        /// <summary>
        /// With no initializer this defaults to the enum's zero value. If the enum carries [Flags],
        /// override text with names split by ',' or '|' is parsed name by name and OR-ed together;
        /// one unknown name keeps the current value.
        /// </summary>
        public DisabledAuthFlows DisabledAuthFlows { get; set; }

        /// <summary>
        /// Defaults to the enum's zero value. A non-flags enum override goes through Enum.Parse,
        /// which accepts a member name (case-sensitive) or numeric text; a failed parse keeps the
        /// current value. VDIHelper reads this setting to decide whether ApplicationPaths nests
        /// user data under a per-session folder.
        /// </summary>
        public VDIMode VDIMode { get; set; }
        #endregion

        #region IFeelToggles
        /// <summary>
        /// Defaults to false, unlike FeatureExcelAddInUncPathConversion further down, which
        /// defaults to true.
        /// </summary>
        public bool FeatureWordAddInUncPathConversion { get; set; } = false;

        public bool FeatureEnableActivityView { get; set; } = false;

        public bool FeatureEnableNewLicense { get; set; } = false;
        #endregion

        #region IHeadlessConfig
        public bool FeatureEnableHeadlessSysTray { get; set; } = false;

        public bool FeatureEnableHeadlessStartup { get; set; } = false;
        #endregion

        #region Config
        public bool FeatureEnableReactUi { get; set; } = false;

        // Logging
        public LogLevel LogLevel { get; set; } = LogLevel.Info;

        // Network settings
        public string NetworkDriveVirtualHost { get; set; } = "localhost";

        // Version/dev override
        public bool FeatureAuthFlowImplementations { get; set; } = false;

        // Setup timers
        public uint SetupProviderDllTimeoutSecs { get; set; } = 60; // DEPRECATED

        /// <summary>
        /// For a uint marked for override, the registry is read as a 32-bit signed integer and
        /// converted with Convert.ToUInt32. A missing value keeps the default, and a negative one
        /// throws OverflowException.
        /// </summary>
        public uint SetupPlannerBlockTimeoutSecs { get; set; } = 60; // DEPRECATED

        public uint SetupPlannerResponseTimeoutSecs { get; set; } = 60; // DEPRECATED

        public uint SetupFetcherBlockTimeoutSecs { get; set; } = 240; // DEPRECATED

        public uint SetupWaitRpcInfoTimeoutSecs { get; set; } = 30; // DEPRECATED

        // SQLite cache
        public uint SqliteMemoryCacheSizeBytes { get; set; } = 524288000; // 500 MB

        // Planner
        public uint PlannerOperationsDelaySecs { get; set; } = 5; // DEPRECATED

        // Cleanup
        public uint FileCleanupIntervalSecs { get; set; } = 60; // FileCleanup, DEPRECATED

        public uint FileCleanupNumberOfNodesForDeletion { get; set; } = 1000; // FileCleanup

        /// <summary>
        /// 3600 seconds is one hour.
        /// </summary>
        public uint OperationsCleanupIntervalSecs { get; set; } = 3600; // FileCleanup

        public uint FileCacheCleanupIntervalSecs { get; set; } = 120; // FileCacheCleanup

        public uint RecoveryBucketCleanupIntervalSecs { get; set; } = 120; // RecoveryBucketCleanup

        /// <summary>
        /// 1800 seconds is 30 minutes, 15 times the 120-second interval above.
        /// </summary>
        public uint RecoveryBucketFilteredNodeMaxAgeSecs { get; set; } = 1800; // RecoveryBucketCleanup

        /// <summary>
        /// 300 seconds is five minutes.
        /// </summary>
        public uint DatabaseNodesCleanupIntervalSecs { get; set; } = 300; // DatabaseNodesCleanup

        public uint CheckedOutFilesCleanupIntervalSecs { get; set; } = 5; // CheckedOutFilesCleanup

        public uint FileCacheMinLifetimeSecs { get; set; } = 120; // DEPRECATED Cleanup parameter

        /// <summary>
        /// Shares the 120-second default with the minimum above, so the two match unless one is
        /// overridden.
        /// </summary>
        public uint FileCacheMaxLifetimeSecs { get; set; } = 120; // DEPRECATED? Cleanup parameter

        /// <summary>
        /// Being a uint it cannot go negative, but nothing in this class caps it at 100.
        /// </summary>
        public uint SafetyCacheQuotaPercent { get; set; } = 80; // DEPRECATED Cleanup parameter

        public uint DatabaseMaxNodesPerEndpoint { get; set; } = 25000; // DatabaseNodesCleanup

        /// <summary>
        /// 259200 seconds is three days (3 × 86400).
        /// </summary>
        public uint DatabaseNodesMaxLifetimeSecs { get; set; } = 259200; // DatabaseNodesCleanup

        /// <summary>
        /// 5400 seconds is 90 minutes, far below the three-day maximum above.
        /// </summary>
        public uint DatabaseNodesMinLifetimeSecs { get; set; } = 5400; // DatabaseNodesCleanup

        public uint DatabaseNodesMaxDirsToCleanup { get; set; } = 100; // DatabaseNodesCleanup

        // Log file cleanup
        public uint LogFileCleanupIntervalSecs { get; set; } = 3600;

        /// <summary>
        /// With the 20000 KB per-file size below, five files at full size reach this 100000 KB
        /// total.
        /// </summary>
        public uint LogFileMaxTotalSizeInKB { get; set; } = 100000;

        public uint LogFileMaximumAgeInSecs { get; set; } = 7776000; // 90 days

        public uint LogFileIndividualMaxSizeInKB { get; set; } = 20000;

        // Trace and I/O
        public uint TraceFileMaximumAgeInSecs { get; set; } = 86400; // 1 day

        public uint MaxNumberOfCachedFiles { get; set; } = 2048; // File I/O

        public uint RegistryMonitorPollIntervalSecs { get; set; } = 5; // RegistryMonitor

        public uint MaxNumberOfSyncErrorRetry { get; set; } = 3; // Sync error retry

        public uint SyncErrorRetryIntervalSecs { get; set; } = 30; // Sync error retry

        public uint LockedFileRetryIntervalSecs { get; set; } = 120; // Locked file retry

        public uint LockedFileRetryMaxCount { get; set; } = 30; // Locked file retry

        // RemoteLink and endpoints
        public uint EndpointsCleanupIntervalSecs { get; set; } = 30; // DEPRECATED

        public uint RemoteLinksCleanupIntervalSecs { get; set; } = 30; // RemoteLinksCleanup

        /// <summary>
        /// 3600 seconds is one hour.
        /// </summary>
        public uint RemoteLinkMaxIdleTimeSecs { get; set; } = 3600; // RemoteLinksCleanup

        // Drive mapping and navigation
        public uint MapDriveRetryDurationSecs { get; set; } = 3; // Drive mapping

        public uint MapDriveTimeoutSecs { get; set; } = 60; // DEPRECATED Drive mapping

        public uint MapDirectoryTimeoutSecs { get; set; } = 600; // DEPRECATED Application.cs

        public uint DriveNavigationTimeoutSecs { get; set; } = 10; // Drive navigation

        /// <summary>
        /// 400 seconds is 6 minutes 40 seconds.
        /// </summary>
        public uint FileRemoteReadTimeoutSecs { get; set; } = 400; // File I/O

        public uint EndPointPreloadTimeoutSecs { get; set; } = 30; // DEPRECATED

        // Service lifecycle
        public uint ProcessExplorerTimeLifeSecs { get; set; } = 30; // Service lifecycle

        // RPC Configuration
        public RpcTransports RpcTransport { get; set; } = RpcTransports.GrpcDomainSockets; // Default to gRPC domain sockets

        public bool GrpcPreferStableListenChannelMode { get; set; } = true;
        
        public uint GrpcPortStart { get; set; } = 50000; // Reserved gRPC port range start

        /// <summary>
        /// Together with the start above, the default range runs from 50000 to 50100, 100 apart.
        /// Each end is a separate uint with no cross-check in this class.
        /// </summary>
        public uint GrpcPortEnd { get; set; } = 50100; // Reserved gRPC port range end

        /// <summary>
        /// The %ProgramData% token stays literal here and is expanded only if IConfig marks this
        /// property with ConfigEnvironmentVariables. DefaultConfig applies the same expansion, so
        /// PrintNonDefaultValues compares expanded forms.
        /// </summary>
        public string GrpcSocketBasePath { get; set; } = @"%ProgramData%\TelmeMex\Cloud Drive Mapper"; // Unix domain socket base path

        /// <summary>
        /// 300 seconds is five minutes.
        /// </summary>
        public uint GrpcHealthCheckIntervalSecs { get; set; } = 300; // gRPC connection health check interval

        // CoAuthManager timeouts
        public uint CoAuthManagerProviderGetInfoTimeoutSecs { get; set; } = 10; // CoAuthManager

        public uint CoAuthManagerProviderDownloadTimeoutSecs { get; set; } = 60; // CoAuthManager

        public uint CoAuthManagerSyncWaitTimeoutSecs { get; set; } = 15; // CoAuthManager

        // CoAuthFilesManager periodic job
        public uint CoAuthFilesPeriodicJobIntervalSecs { get; set; } = 1; // CoAuthFilesManager

        public uint CoAuthStorageHandlerCacheTimeoutSecs { get; set; } = 5; // CoAuthStorageHandler

        /// <summary>
        /// 1800 seconds is 30 minutes.
        /// </summary>
        public uint CoAuthStorageHandlerCacheIdleExpirySecs { get; set; } = 1800; // CoAuthStorageHandler cache pruning

        public uint CoAuthStorageHandlerCachePruneIntervalSecs { get; set; } = 60; // CoAuthStorageHandler cache pruning

        public uint UiConnectionWatchdogSecs { get; set; } = 30; // UI connection watchdog

        public uint CoAuthFilesNewlyCreatedDocExpirySecs { get; set; } = 300; // MS Word newly created document expiry (5 minutes)

        /// <summary>
        /// 1800 seconds is 30 minutes.
        /// </summary>
        public uint CoAuthDecoyFileExpirySecs { get; set; } = 1800; // CoAuth decoy file expiry

        public uint ForcedShutdownBySystemTimeoutSecs { get; set; } = 4; // WinFsp forced shutdown by system timeout

        public uint ForcedShutdownByQuitTimeoutSecs { get; set; } = 30; // WinFsp forced shutdown by quit timeout

        // SnapManager and notifications
        public uint NotificationTimeOut { get; set; } = 60; // SnapManager -> App notification timeout

        // Provider limits
        public uint ProviderMaxCountTotalTasks { get; set; } = 10; // ProviderFactory

        /// <summary>
        /// Half of the total task limit above by default.
        /// </summary>
        public uint ProviderMaxCountDeltaTasks { get; set; } = 5; // ProviderFactory

        public uint UploadSessionNotificationIntervalSecs { get; set; } = 1; // Upload session progress notifications

        public uint UploadSessionEndTimeoutSecs { get; set; } = 2; // Upload session end timeout

        /// <summary>
        /// 180 seconds is three minutes.
        /// </summary>
        public uint UploadSessionExpiryTimeoutSecs { get; set; } = 180; // Upload session expiry

        public uint ProviderMaxHttpRetryCount { get; set; } = 3; // ProviderRetryPolicy

        public uint ProviderMinRetryDurationSecs { get; set; } = 1; // ProviderRetryPolicy

        /// <summary>
        /// 3600 seconds is one hour, against the 1-second minimum above.
        /// </summary>
        public uint ProviderMaxRetryDurationSecs { get; set; } = 3600; // ProviderRetryPolicy

        public uint ProviderHttpTimeoutSeconds { get; set; } = 180; // ProviderMicrosoftGraph

        // Provider chunk sizes
        public uint ProviderDownloadChunkSizeMb { get; set; } = 2; // ProviderMicrosoftGraph

        /// <summary>
        /// Five times the 2 MB download chunk size above.
        /// </summary>
        public uint ProviderUploadChunkSizeMb { get; set; } = 10; // ProviderMicrosoftGraph

        public uint ProviderAPIMaxConcurrency { get; set; } = 3; // ProviderMicrosoftGraph

        /// <summary>
        /// Unlike most timing settings here, this one is in milliseconds.
        /// </summary>
        public uint ProviderAPIConcurrencyDelayMillisecs { get; set; } = 50; // ProviderMicrosoftGraph

        // API base URL
        public string ProviderUrl { get; set; } = ""; // ProviderApi

        /// <summary>
        /// Same default text as Constants.DefaultApiBaseUrl, but as a separate literal, so editing
        /// one leaves the other unchanged.
        /// </summary>
        public string ApiBaseUrl { get; set; } = "https://gateway.example"; // ProviderApi

        /// <summary>
        /// 300 seconds is five minutes.
        /// </summary>
        public uint InUseDriveMappingRetryIntervalSecs { get; set; } = 300; // Main

        /// <summary>
        /// 900 seconds is 15 minutes.
        /// </summary>
        public uint UiPollingIntervalSecs { get; set; } = 900; // UiProcessManager, DEPRECATED

        public uint UiTelemetryRetryTimerTimeoutSecs { get; set; } = 5; // DEPRECATED UiMessageValues

        public uint UiTelemetryProcessTimeoutSecs { get; set; } = 5; // DEPRECATED UiMessageValues

        public uint UiTelemetryMaxErrorsThreshold { get; set; } = 20; // DEPRECATED UiMessageValues

        public uint UiNotificationSystemHandlerRetryIntervalSecs { get; set; } = 60; // UiNotificationSystemHandler, DEPRECATED

        public uint UiNotificationSystemHandlerChannelUrlTimeoutSecs { get; set; } = 60; // UiNotificationSystemHandler, DEPRECATED

        public uint UiNotificationCloudResourceHandlerRetryIntervalSecs { get; set; } = 900; // UiNotificationCloudResourceHandler, DEPRECATED

        public uint UiNotificationChannelHandlerSubscriptionExpiryCheckIntervalSecs { get; set; } = 60; // UiNotificationChannelHandler

        /// <summary>
        /// 7200 seconds is two hours.
        /// </summary>
        public uint UiNotificationChannelHandlerIdealSubscriptionTimeoutSecs { get; set; } = 7200; // UiNotificationChannelHandler

        /// <summary>
        /// 900 seconds is 15 minutes.
        /// </summary>
        public uint UiNotificationChannelHandlerConfirmationTimeoutSecs { get; set; } = 900; // UiNotificationChannelHandler

        /// <summary>
        /// 3600 seconds is one hour.
        /// </summary>
        public uint UiNotificationChannelHandlerHealthCheckIntervalSecs { get; set; } = 3600; // UiNotificationChannelHandler health check interval
        
        public uint UiNotificationChannelHandlerAuthenticationFailureRetrySecs { get; set; } = 120; // UiNotificationChannelHandler

        public uint UiNotificationMaximumOfflineWithoutDeltaIntervalSecs { get; set; } = 200; // UiNotification

        public uint UiReauthenticationRetryIntervalSecs { get; set; } = 30; // Re-authentication retry interval

        /// <summary>
        /// Placed in the Config region; PrintFeatureToggles lists a setting only when its IConfig
        /// declaration carries ConfigFeatureToggle, regardless of region.
        /// </summary>
        public bool FeatureEnableFolderRedirection { get; set; } = true;
        #endregion

        #region IFeatureToggles
        // Feature toggles
        public bool FeatureEnableReadOnlyEndpoints { get; set; } = true;

        /// <summary>
        /// Every toggle in this region defaults to true, while those in IFeelToggles and
        /// IHeadlessConfig above default to false. PrintFeatureToggles lists a true bool toggle by
        /// name and omits a false one, but prints a non-bool toggle with its value in parentheses.
        /// </summary>
        public bool FeatureEnableRemoteFolderPermissions { get; set; } = true;

        public bool FeatureEnableUploadVisibility { get; set; } = true;

        public bool FeatureEnableFastFindFiles { get; set; } = true;

        /// <summary>
        /// Defaults to true, unlike FeatureWordAddInUncPathConversion above.
        /// </summary>
        public bool FeatureExcelAddInUncPathConversion { get; set; } = true;

        public bool FeatureEnableAutoAssign { get; set; } = true;

        public bool FeatureEnableBackgroundDriveMapping { get; set; } = true;

        public bool FeatureCheckInCheckOutNewFlow { get; set; } = true;

        public bool FeatureDynamicSharePointSitesOptimisation { get; set; } = true;

        public bool FeatureMSGraphNotificationSubscription { get; set; } = true;

        public bool FeatureSubscriptionNotificationDeltaActions { get; set; } = true;

        public bool FeatureCoAuthNodeInfoEscaping { get; set; } = true;

        public bool FeatureGlobalEventShutdown { get; set; } = true;
        #endregion

        #region IDevelopmentToggles
        /// <summary>
        /// Every bool in this region defaults to false,
        /// DevelopmentConfigGeneratorPrioritiseLocalConfig through having no initializer. Every
        /// string defaults to empty except DevelopmentLocalPoliciesPath.
        /// </summary>
        public bool DevelopmentMode { get; set; } = false;

        public bool DevelopmentPathTraversalLog { get; set; } = false;

        public bool DevelopmentAnyErrorToUi { get; set; } = false;

        public bool DevelopmentModeInterface { get; set; } = false;

        public bool DevelopmentLogCoAuthPassThru { get; set; } = false;

        public bool DevelopmentUiStayOnTop { get; set; } = false;

        public bool DevelopmentDisableShellNotifications { get; set; } = false;

        public bool DevelopmentDisableDatabaseRecovery { get; set; } = false;

        public bool DevelopmentDisableOfficeAddIns { get; set; } = false;

        public bool DevelopmentAllowElevation { get; set; } = false;

        public bool DevelopmentConfigGeneratorPrioritiseLocalConfig { get; set; }

        /// <summary>
        /// LoadStringRegistryOverride ignores an empty registry value, so a registry override can
        /// put text here but cannot clear a non-empty value back to empty.
        /// </summary>
        public string DevelopmentSqliteExternalPragmas { get; set; } = "";

        /// <summary>
        /// Forward slashes work as separators on Windows, and with no %variables% this value passes
        /// through ExpandConfigVariables unchanged.
        /// </summary>
        public string DevelopmentLocalPoliciesPath { get; set; } = @"C:/TelmeMex/CDMv3/Policies";

        public string DevelopmentCrashProcess { get; set; } = "";

        public string DevelopmentCrashTrigger { get; set; } = "";
        #endregion
        #region General

        /// <summary>
        /// Empty by default; once set, PrintNonDefaultValues writes it out in full, as it does for
        /// every changed property.
        /// </summary>
        public string DefaultEmail { get; set; } = "";
        #endregion
    }
}
