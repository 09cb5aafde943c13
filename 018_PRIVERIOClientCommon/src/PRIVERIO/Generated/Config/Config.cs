/*
 * Holds the full set of configuration values behind IConfig. Each property is given its default
 * when the object is constructed and can be set afterwards. The first group holds plain defaults;
 * the second group, marked as overridden, is made up of booleans that start false plus three
 * properties without initializers: FileCacheQuotaBytes, DisabledAuthFlows and VDIMode, which start
 * at zero or the enum's zero value. Most time values carry a Secs suffix, and sizes carry their
 * unit (Bytes, KB, Mb) in the name.
 */
using WELTERIA.PRIVERIO.Authentication.Enums;
using WELTERIA.PRIVERIO.Logger;
using Version;

namespace PRIVERIO.Generated.Config
{
    public class Config : IConfig
    {
        // Generated defaults:
        public LogLevel LogLevel { get; set; } = LogLevel.Info;
        public string NetworkDriveVirtualHost { get; set; } = "localhost";
        /// <summary>
        /// The setup waits are 60 s each, except fetcher blocking at 240 s (4 minutes) and waiting
        /// for RPC info at 30 s.
        /// </summary>
        public uint SetupProviderDllTimeoutSecs { get; set; } = 60;
        public uint SetupPlannerBlockTimeoutSecs { get; set; } = 60;
        public uint SetupPlannerResponseTimeoutSecs { get; set; } = 60;
        public uint SetupFetcherBlockTimeoutSecs { get; set; } = 240;
        public uint SetupWaitRpcInfoTimeoutSecs { get; set; } = 30;
        /// <summary>
        /// 524288000 bytes is 500 × 1024 × 1024, i.e. 500 MiB; as a uint this setting cannot go
        /// above about 4 GiB.
        /// </summary>
        public uint SqliteMemoryCacheSizeBytes { get; set; } = 524288000;
        public uint PlannerOperationsDelaySecs { get; set; } = 5;
        public uint FileCleanupIntervalSecs { get; set; } = 60;
        public uint FileCleanupNumberOfNodesForDeletion { get; set; } = 1000;
        public uint OperationsCleanupIntervalSecs { get; set; } = 3600;
        public uint FileCacheCleanupIntervalSecs { get; set; } = 120;
        public uint RecoveryBucketCleanupIntervalSecs { get; set; } = 120;
        /// <summary>
        /// 1800 s is 30 minutes.
        /// </summary>
        public uint RecoveryBucketFilteredNodeMaxAgeSecs { get; set; } = 1800;
        public uint DatabaseNodesCleanupIntervalSecs { get; set; } = 300;
        public uint CheckedOutFilesCleanupIntervalSecs { get; set; } = 5;
        public uint FileCacheMinLifetimeSecs { get; set; } = 120;
        public uint FileCacheMaxLifetimeSecs { get; set; } = 120;
        public uint SafetyCacheQuotaPercent { get; set; } = 80;
        public uint DatabaseMaxNodesPerEndpoint { get; set; } = 25000;
        /// <summary>
        /// 259200 s is 72 hours (3 days); the minimum below, 5400 s, is 90 minutes.
        /// </summary>
        public uint DatabaseNodesMaxLifetimeSecs { get; set; } = 259200;
        public uint DatabaseNodesMinLifetimeSecs { get; set; } = 5400;
        public uint DatabaseNodesMaxDirsToCleanup { get; set; } = 100;
        public uint LogFileCleanupIntervalSecs { get; set; } = 3600;
        /// <summary>
        /// A 100000 KB total fits five files at the individual cap of 20000 KB each.
        /// </summary>
        public uint LogFileMaxTotalSizeInKB { get; set; } = 100000;
        /// <summary>
        /// 7776000 s is 90 days (90 × 86400); trace files below are kept for 86400 s, one day.
        /// </summary>
        public uint LogFileMaximumAgeInSecs { get; set; } = 7776000;
        public uint LogFileIndividualMaxSizeInKB { get; set; } = 20000;
        public uint TraceFileMaximumAgeInSecs { get; set; } = 86400;
        public uint MaxNumberOfCachedFiles { get; set; } = 2048;
        public uint RegistryMonitorPollIntervalSecs { get; set; } = 5;
        /// <summary>
        /// With 3 retries at a 30 s interval, the intervals add up to 90 s.
        /// </summary>
        public uint MaxNumberOfSyncErrorRetry { get; set; } = 3;
        public uint SyncErrorRetryIntervalSecs { get; set; } = 30;
        /// <summary>
        /// A 120 s interval times the 30-retry cap comes to 3600 s, one hour.
        /// </summary>
        public uint LockedFileRetryIntervalSecs { get; set; } = 120;
        public uint LockedFileRetryMaxCount { get; set; } = 30;
        public uint EndpointsCleanupIntervalSecs { get; set; } = 30;
        public uint RemoteLinksCleanupIntervalSecs { get; set; } = 30;
        /// <summary>
        /// 3600 s, one hour of idle time.
        /// </summary>
        public uint RemoteLinkMaxIdleTimeSecs { get; set; } = 3600;
        public uint MapDriveRetryDurationSecs { get; set; } = 3;
        public uint MapDriveTimeoutSecs { get; set; } = 60;
        /// <summary>
        /// 600 s (10 minutes), ten times the drive mapping timeout above.
        /// </summary>
        public uint MapDirectoryTimeoutSecs { get; set; } = 600;
        public uint DriveNavigationTimeoutSecs { get; set; } = 10;
        public uint FileRemoteReadTimeoutSecs { get; set; } = 400;
        public uint EndPointPreloadTimeoutSecs { get; set; } = 30;
        public uint ProcessExplorerTimeLifeSecs { get; set; } = 30;
        public PRIVERIO.Client.Common.Enums.RpcTransports RpcTransport { get; set; } = PRIVERIO.Client.Common.Enums.RpcTransports.GrpcDomainSockets;
        public bool GrpcPreferStableListenChannelMode { get; set; } = true;
        /// <summary>
        /// The range runs from 50000 through 50100, which is 101 port numbers if both ends are
        /// included.
        /// </summary>
        public uint GrpcPortStart { get; set; } = 50000;
        public uint GrpcPortEnd { get; set; } = 50100;
        /// <summary>
        /// A regular string, so each backslash is doubled; the %ProgramData% token is left
        /// unexpanded for the reader of the setting to resolve.
        /// </summary>
        public string GrpcSocketBasePath { get; set; } = "%ProgramData%\\WELTERIA Cloud\\Cloud Drive Mapper";
        public uint GrpcHealthCheckIntervalSecs { get; set; } = 300;
        public uint CoAuthManagerProviderGetInfoTimeoutSecs { get; set; } = 10;
        public uint CoAuthManagerProviderDownloadTimeoutSecs { get; set; } = 60;
        public uint CoAuthManagerSyncWaitTimeoutSecs { get; set; } = 15;
        public uint CoAuthFilesPeriodicJobIntervalSecs { get; set; } = 1;
        public uint CoAuthFilesNewlyCreatedDocExpirySecs { get; set; } = 300;
        public uint CoAuthDecoyFileExpirySecs { get; set; } = 1800;
        public uint CoAuthStorageHandlerCacheTimeoutSecs { get; set; } = 5;
        public uint UiConnectionWatchdogSecs { get; set; } = 30;
        /// <summary>
        /// A shutdown forced by the system waits 4 s, while a shutdown through quit waits 30 s.
        /// </summary>
        public uint ForcedShutdownBySystemTimeoutSecs { get; set; } = 4;
        public uint ForcedShutdownByQuitTimeoutSecs { get; set; } = 30;
        public uint NotificationTimeOut { get; set; } = 60;
        public uint ProviderMaxCountTotalTasks { get; set; } = 10;
        public uint ProviderMaxCountDeltaTasks { get; set; } = 5;
        public uint UploadSessionNotificationIntervalSecs { get; set; } = 1;
        public uint UploadSessionEndTimeoutSecs { get; set; } = 2;
        public uint UploadSessionExpiryTimeoutSecs { get; set; } = 180;
        public uint ProviderMaxHttpRetryCount { get; set; } = 3;
        public uint ProviderMinRetryDurationSecs { get; set; } = 1;
        /// <summary>
        /// Retry durations range from 1 s (ProviderMinRetryDurationSecs) up to 3600 s, one hour.
        /// </summary>
        public uint ProviderMaxRetryDurationSecs { get; set; } = 3600;
        public uint ProviderHttpTimeoutSeconds { get; set; } = 180;
        /// <summary>
        /// Chunk sizes are in megabytes: 2 MB per download chunk and 10 MB per upload chunk.
        /// </summary>
        public uint ProviderDownloadChunkSizeMb { get; set; } = 2;
        public uint ProviderUploadChunkSizeMb { get; set; } = 10;
        public uint ProviderAPIMaxConcurrency { get; set; } = 3;
        /// <summary>
        /// Allows up to 3 concurrent API calls with a 50 ms delay; this delay is in milliseconds,
        /// unlike the seconds used by the other settings.
        /// </summary>
        public uint ProviderAPIConcurrencyDelayMillisecs { get; set; } = 50;
        public string ProviderUrl { get; set; } = "";
        /// <summary>
        /// Starts from the same literal as Constants.DefaultApiBaseUrl.
        /// </summary>
        public string ApiBaseUrl { get; set; } = "https://api.drivemapper.example";
        public uint InUseDriveMappingRetryIntervalSecs { get; set; } = 300;
        /// <summary>
        /// 900 s, 15 minutes.
        /// </summary>
        public uint UiPollingIntervalSecs { get; set; } = 900;
        public uint UiTelemetryRetryTimerTimeoutSecs { get; set; } = 5;
        public uint UiTelemetryProcessTimeoutSecs { get; set; } = 5;
        public uint UiTelemetryMaxErrorsThreshold { get; set; } = 20;
        public uint UiNotificationSystemHandlerRetryIntervalSecs { get; set; } = 60;
        public uint UiNotificationSystemHandlerChannelUrlTimeoutSecs { get; set; } = 60;
        public uint UiNotificationCloudResourceHandlerRetryIntervalSecs { get; set; } = 900;
        public uint UiNotificationChannelHandlerSubscriptionExpiryCheckIntervalSecs { get; set; } = 60;
        /// <summary>
        /// 7200 s is two hours; the confirmation timeout below is 900 s, 15 minutes.
        /// </summary>
        public uint UiNotificationChannelHandlerIdealSubscriptionTimeoutSecs { get; set; } = 7200;
        public uint UiNotificationChannelHandlerConfirmationTimeoutSecs { get; set; } = 900;
        public uint UiNotificationChannelHandlerHealthCheckIntervalSecs { get; set; } = 3600;
        public uint UiNotificationChannelHandlerAuthenticationFailureRetrySecs { get; set; } = 120;
        public uint UiNotificationMaximumOfflineWithoutDeltaIntervalSecs { get; set; } = 200;
        public uint UiReauthenticationRetryIntervalSecs { get; set; } = 30;
        public bool FeatureEnableFolderRedirection { get; set; } = true;
        public bool FeatureEnableReadOnlyEndpoints { get; set; } = true;
        public bool FeatureEnableRemoteFolderPermissions { get; set; } = true;
        public bool FeatureEnableUploadVisibility { get; set; } = true;
        public bool FeatureEnableFastFindFiles { get; set; } = true;
        public bool FeatureExcelAddInUncPathConversion { get; set; } = true;
        public bool FeatureEnableAutoAssign { get; set; } = true;
        public bool FeatureEnableBackgroundDriveMapping { get; set; } = true;
        public bool FeatureCheckInCheckOutNewFlow { get; set; } = true;
        public bool FeatureDynamicSharePointSitesOptimisation { get; set; } = true;
        public bool FeatureMSGraphNotificationSubscription { get; set; } = true;
        public bool FeatureSubscriptionNotificationDeltaActions { get; set; } = true;
        public bool FeatureCoAuthNodeInfoEscaping { get; set; } = true;
        public bool FeatureGlobalEventShutdown { get; set; } = true;
        public string DevelopmentSqliteExternalPragmas { get; set; } = "";
        /// <summary>
        /// Uses forward slashes, which Windows file APIs accept as separators.
        /// </summary>
        public string DevelopmentLocalPoliciesPath { get; set; } = "C:/TelmeMex/CDMv3/Policies";
        /// <summary>
        /// Empty by default; TestCrashGenerator.SimulateCrashIfNeeded returns early when this or
        /// DevelopmentCrashTrigger is null or whitespace, so crash simulation stays off until both
        /// are set.
        /// </summary>
        public string DevelopmentCrashProcess { get; set; } = "";
        public string DevelopmentCrashTrigger { get; set; } = "";
        public string DefaultEmail { get; set; } = "";

        // Overridden configs:
        public bool WinFspLogEnabled { get; set; } = false;
        /// <summary>
        /// No initializer, so the quota is 0 until a value is assigned.
        /// </summary>
        public ulong FileCacheQuotaBytes { get; set; }
        public bool DatabaseNodesTaskDryRunOnly { get; set; } = false;
        public bool DatabaseDefragmentationOnStartup { get; set; } = false;
        public bool GrpcLogEnabled { get; set; } = false;
        public bool DriveForbiddenRemountAllowed { get; set; } = false;
        /// <summary>
        /// Both enum properties start at their zero value because they have no initializer.
        /// </summary>
        public DisabledAuthFlows DisabledAuthFlows { get; set; }
        public PRIVERIO.Client.Common.Enums.VDIMode VDIMode { get; set; }
        public bool FeatureWordAddInUncPathConversion { get; set; } = false;
        public bool FeatureEnableActivityView { get; set; } = false;
        public bool FeatureEnableNewLicense { get; set; } = false;
        public bool FeatureEnableHeadlessSysTray { get; set; } = false;
        public bool FeatureEnableHeadlessStartup { get; set; } = false;
        public bool FeatureEnableReactUi { get; set; } = false;
        public bool FeatureAuthFlowImplementations { get; set; } = false;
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
        public bool DevelopmentConfigGeneratorPrioritiseLocalConfig { get; set; } = false;
    }
}
