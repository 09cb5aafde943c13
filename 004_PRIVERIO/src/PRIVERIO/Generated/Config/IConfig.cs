/*
 * Declares each add-in setting as a typed read-write property, grouped into logging, timeouts and
 * cleanup, gRPC, co-authoring, provider, UI, feature toggles and development switches. Three
 * attributes mark how a setting is treated: ConfigRegistryOverride lets LoadConfigRegistryOverride
 * replace it from the registry, ConfigEnvironmentVariables has its %variable% names expanded, and
 * ConfigFeatureToggle puts it in PrintFeatureToggles. ThisAddIn reads two of these settings on
 * every workbook it sees.
 */
using Priverio.Common.Config.Enums;
using Priverio.Common.Logging.Enums;

namespace PRIVERIO.Generated.Config
{
    /// <summary>
    /// Settings contract for the Office add-ins, the same settings as the client's twin in 018; each
    /// property is one configuration value. ConfigService reflects over this interface's own
    /// members, so every setting is declared here directly and carries its attributes here.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// Registry-overridable, so the level read from the config file can be replaced from HKLM
        /// by LoadConfigRegistryOverride on a single machine.
        /// </summary>
        [ConfigRegistryOverride]
        LogLevel LogLevel {get;set;}
        bool WinFspLogEnabled {get;set;}
        string NetworkDriveVirtualHost {get;set;}
        /// <summary>
        /// Most settings from here on are uint, so they cannot go negative, and each unit is the
        /// name's suffix: Secs, Bytes, KB, Mb, Millisecs or Percent. A value of 30 in a ...Secs
        /// setting means 30 seconds, not milliseconds.
        /// </summary>
        uint SetupProviderDllTimeoutSecs {get;set;}
        uint SetupPlannerBlockTimeoutSecs {get;set;}
        uint SetupPlannerResponseTimeoutSecs {get;set;}
        uint SetupFetcherBlockTimeoutSecs {get;set;}
        uint SetupWaitRpcInfoTimeoutSecs {get;set;}
        uint SqliteMemoryCacheSizeBytes {get;set;}
        uint PlannerOperationsDelaySecs {get;set;}
        uint FileCleanupIntervalSecs {get;set;}
        uint FileCleanupNumberOfNodesForDeletion {get;set;}
        uint OperationsCleanupIntervalSecs {get;set;}
        uint FileCacheCleanupIntervalSecs {get;set;}
        uint RecoveryBucketCleanupIntervalSecs {get;set;}
        uint RecoveryBucketFilteredNodeMaxAgeSecs {get;set;}
        uint DatabaseNodesCleanupIntervalSecs {get;set;}
        uint CheckedOutFilesCleanupIntervalSecs {get;set;}
        uint FileCacheMinLifetimeSecs {get;set;}
        uint FileCacheMaxLifetimeSecs {get;set;}
        /// <summary>
        /// The one ulong setting, so a file cache quota past 4 GiB fits. For example, 10 GiB is
        /// 10,737,418,240 bytes, more than the 4,294,967,295 a uint can hold.
        /// </summary>
        ulong FileCacheQuotaBytes {get;set;}
        uint SafetyCacheQuotaPercent {get;set;}
        uint DatabaseMaxNodesPerEndpoint {get;set;}
        uint DatabaseNodesMaxLifetimeSecs {get;set;}
        uint DatabaseNodesMinLifetimeSecs {get;set;}
        uint DatabaseNodesMaxDirsToCleanup {get;set;}
        bool DatabaseNodesTaskDryRunOnly {get;set;}
        bool DatabaseDefragmentationOnStartup {get;set;}
        uint LogFileCleanupIntervalSecs {get;set;}
        uint LogFileMaxTotalSizeInKB {get;set;}
        uint LogFileMaximumAgeInSecs {get;set;}
        uint LogFileIndividualMaxSizeInKB {get;set;}
        uint TraceFileMaximumAgeInSecs {get;set;}
        uint MaxNumberOfCachedFiles {get;set;}
        uint RegistryMonitorPollIntervalSecs {get;set;}
        uint MaxNumberOfSyncErrorRetry {get;set;}
        uint SyncErrorRetryIntervalSecs {get;set;}
        uint LockedFileRetryIntervalSecs {get;set;}
        uint LockedFileRetryMaxCount {get;set;}
        uint EndpointsCleanupIntervalSecs {get;set;}
        uint RemoteLinksCleanupIntervalSecs {get;set;}
        uint RemoteLinkMaxIdleTimeSecs {get;set;}
        uint MapDriveRetryDurationSecs {get;set;}
        uint MapDriveTimeoutSecs {get;set;}
        uint MapDirectoryTimeoutSecs {get;set;}
        uint DriveNavigationTimeoutSecs {get;set;}
        uint FileRemoteReadTimeoutSecs {get;set;}
        uint EndPointPreloadTimeoutSecs {get;set;}
        uint ProcessExplorerTimeLifeSecs {get;set;}
        /// <summary>
        /// Registry-overridable enum given as its number: 1 selects GrpcTcp and 2 selects
        /// GrpcDomainSockets. Any other number still casts to the enum but matches neither member.
        /// </summary>
        [ConfigRegistryOverride]
        RpcTransports RpcTransport {get;set;}
        bool GrpcPreferStableListenChannelMode {get;set;}
        uint GrpcPortStart {get;set;}
        uint GrpcPortEnd {get;set;}
        /// <summary>
        /// The only setting with both registry override and %variable% expansion, so a value such
        /// as %TEMP%\grpc is turned into a concrete folder.
        /// </summary>
        [ConfigRegistryOverride]
        [ConfigEnvironmentVariables]
        string GrpcSocketBasePath {get;set;}
        uint GrpcHealthCheckIntervalSecs {get;set;}
        bool GrpcLogEnabled {get;set;}
        uint CoAuthManagerProviderGetInfoTimeoutSecs {get;set;}
        uint CoAuthManagerProviderDownloadTimeoutSecs {get;set;}
        uint CoAuthManagerSyncWaitTimeoutSecs {get;set;}
        uint CoAuthFilesPeriodicJobIntervalSecs {get;set;}
        uint CoAuthFilesNewlyCreatedDocExpirySecs {get;set;}
        uint CoAuthDecoyFileExpirySecs {get;set;}
        uint CoAuthStorageHandlerCacheTimeoutSecs {get;set;}
        uint CoAuthStorageHandlerCacheIdleExpirySecs {get;set;}
        uint CoAuthStorageHandlerCachePruneIntervalSecs {get;set;}
        uint UiConnectionWatchdogSecs {get;set;}
        uint ForcedShutdownBySystemTimeoutSecs {get;set;}
        uint ForcedShutdownByQuitTimeoutSecs {get;set;}
        bool DriveForbiddenRemountAllowed {get;set;}
        uint NotificationTimeOut {get;set;}
        uint ProviderMaxCountTotalTasks {get;set;}
        uint ProviderMaxCountDeltaTasks {get;set;}
        uint UploadSessionNotificationIntervalSecs {get;set;}
        uint UploadSessionEndTimeoutSecs {get;set;}
        uint UploadSessionExpiryTimeoutSecs {get;set;}
        uint ProviderMaxHttpRetryCount {get;set;}
        uint ProviderMinRetryDurationSecs {get;set;}
        uint ProviderMaxRetryDurationSecs {get;set;}
        uint ProviderHttpTimeoutSeconds {get;set;}
        uint ProviderDownloadChunkSizeMb {get;set;}
        uint ProviderUploadChunkSizeMb {get;set;}
        uint ProviderAPIMaxConcurrency {get;set;}
        uint ProviderAPIConcurrencyDelayMillisecs {get;set;}
        /// <summary>
        /// Flags: 0 leaves every sign-in flow on, and 1 (DisableWAM) turns off sign-in through the
        /// Windows account broker. Further members would combine by bitwise OR.
        /// </summary>
        DisabledAuthFlows DisabledAuthFlows {get;set;}
        string ProviderUrl {get;set;}
        string ApiBaseUrl {get;set;}
        uint InUseDriveMappingRetryIntervalSecs {get;set;}
        /// <summary>
        /// Listed among the feature toggles with its value (PrintFeatureToggles, e.g. "VDIMode(Auto)").
        /// </summary>
        [ConfigFeatureToggle]
        VDIMode VDIMode {get;set;}
        uint UiPollingIntervalSecs {get;set;}
        uint UiTelemetryRetryTimerTimeoutSecs {get;set;}
        uint UiTelemetryProcessTimeoutSecs {get;set;}
        uint UiTelemetryMaxErrorsThreshold {get;set;}
        uint UiNotificationSystemHandlerRetryIntervalSecs {get;set;}
        uint UiNotificationSystemHandlerChannelUrlTimeoutSecs {get;set;}
        uint UiNotificationCloudResourceHandlerRetryIntervalSecs {get;set;}
        uint UiNotificationChannelHandlerSubscriptionExpiryCheckIntervalSecs {get;set;}
        uint UiNotificationChannelHandlerIdealSubscriptionTimeoutSecs {get;set;}
        uint UiNotificationChannelHandlerConfirmationTimeoutSecs {get;set;}
        uint UiNotificationChannelHandlerHealthCheckIntervalSecs {get;set;}
        uint UiNotificationChannelHandlerAuthenticationFailureRetrySecs {get;set;}
        uint UiNotificationMaximumOfflineWithoutDeltaIntervalSecs {get;set;}
        uint UiReauthenticationRetryIntervalSecs {get;set;}
        /// <summary>
        /// Every bool from here to FeatureGlobalEventShutdown carries ConfigFeatureToggle, so
        /// PrintFeatureToggles lists it. A new toggle without the attribute would still be read but
        /// left out of that listing.
        /// </summary>
        [ConfigFeatureToggle]
        bool FeatureEnableFolderRedirection {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableReadOnlyEndpoints {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableRemoteFolderPermissions {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableUploadVisibility {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableFastFindFiles {get;set;}
        [ConfigFeatureToggle]
        bool FeatureWordAddInUncPathConversion {get;set;}
        /// <summary>
        /// ThisAddIn checks this on each opened or new workbook. It rewrites UNC hyperlinks only
        /// when this is true and DevelopmentDisableOfficeAddIns is false.
        /// </summary>
        [ConfigFeatureToggle]
        bool FeatureExcelAddInUncPathConversion {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableActivityView {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableNewLicense {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableAutoAssign {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableBackgroundDriveMapping {get;set;}
        [ConfigFeatureToggle]
        bool FeatureCheckInCheckOutNewFlow {get;set;}
        [ConfigFeatureToggle]
        bool FeatureDynamicSharePointSitesOptimisation {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableHeadlessSysTray {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableHeadlessStartup {get;set;}
        [ConfigFeatureToggle]
        bool FeatureEnableReactUi {get;set;}
        [ConfigFeatureToggle]
        bool FeatureAuthFlowImplementations {get;set;}
        [ConfigFeatureToggle]
        bool FeatureMSGraphNotificationSubscription {get;set;}
        [ConfigFeatureToggle]
        bool FeatureSubscriptionNotificationDeltaActions {get;set;}
        [ConfigFeatureToggle]
        bool FeatureCoAuthNodeInfoEscaping {get;set;}
        [ConfigFeatureToggle]
        bool FeatureGlobalEventShutdown {get;set;}
        /// <summary>
        /// Development switches. Three of them (DevelopmentAnyErrorToUi, DevelopmentModeInterface,
        /// DevelopmentDisableDatabaseRecovery) are registry-overridable; the rest keep the loaded
        /// value.
        /// </summary>
        bool DevelopmentMode {get;set;}
        bool DevelopmentPathTraversalLog {get;set;}
        [ConfigRegistryOverride]
        bool DevelopmentAnyErrorToUi {get;set;}
        [ConfigRegistryOverride]
        bool DevelopmentModeInterface {get;set;}
        bool DevelopmentLogCoAuthPassThru {get;set;}
        bool DevelopmentUiStayOnTop {get;set;}
        bool DevelopmentDisableShellNotifications {get;set;}
        [ConfigRegistryOverride]
        bool DevelopmentDisableDatabaseRecovery {get;set;}
        /// <summary>
        /// When true, ThisAddIn skips the UNC conversion even if FeatureExcelAddInUncPathConversion
        /// is on, since it checks both for each workbook.
        /// </summary>
        bool DevelopmentDisableOfficeAddIns {get;set;}
        /// <summary>
        /// Gets %variable% expansion but, unlike GrpcSocketBasePath, no registry override.
        /// </summary>
        [ConfigEnvironmentVariables]
        string DevelopmentSqliteExternalPragmas {get;set;}
        string DevelopmentLocalPoliciesPath {get;set;}
        bool DevelopmentAllowElevation {get;set;}
        bool DevelopmentConfigGeneratorPrioritiseLocalConfig {get;set;}
        string DevelopmentCrashProcess {get;set;}
        string DevelopmentCrashTrigger {get;set;}
        /// <summary>
        /// Has no attribute, so it is neither expanded, nor overridden from the registry, nor
        /// listed as a toggle.
        /// </summary>
        string DefaultEmail {get;set;}
    }
}
