namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Global provider configuration
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Controls feature introduced to allow enabling/disabling faster URL find file operations
        /// Advanced fast find operations implemented in this feature fix: #923890, #958782, #1047214
        /// </summary>
        public bool FeatureEnableFastFindFiles { get; set; }
        /// <summary>
        /// Controls feature introduced to allow enabling/disabling new Checkin/Checkout flow for SPO providers
        /// Issues related to this flow fix: #1158834, #1158837, #1158832, #1158842
        /// Other: #1158838, #1158839, #1158836, #1158843, #1166772
        /// </summary>
        public bool FeatureCheckInCheckOutNewFlow { get; set; }

        /// <summary>
        /// Controls feature introduced to improve Dynamic SharePoint Sites discovery process
        /// </summary>
        public bool FeatureDynamicSharePointSitesOptimisation { get; set; }

        /// <summary>
        /// Controls feature introduced to allow proper escaping of potentially illegal JSON characters in a node name
        /// </summary>
        public bool FeatureCoAuthNodeInfoEscaping { get; set; }

        /// <summary>
        /// The number of tasks to consume total
        /// </summary>
        public uint ProviderMaxCountTotalTasks { get; set; }

        /// <summary>
        /// The number of delta tasks to consume
        /// </summary>
        public uint ProviderMaxCountDeltaTasks { get; set; }

        /// <summary>
        /// Cache location
        /// </summary>
        public string ProviderCacheLocation { get; set; }

        /// <summary>
        /// Maximum number of http retries for requests throttled by API endpoint
        /// </summary>
        public int ProviderMaxHttpRetryCount { set; get; }

        /// <summary>
        /// Minimum duration before a request retry attempt
        /// </summary>
        public int ProviderMinRetryDurationSecs { get; set; }

        /// <summary>
        /// Maximum duration before a request retry attempt
        /// </summary>
        public int ProviderMaxRetryDurationSecs { get; set; }

        /// <summary>
        /// Timeout for the provider's HTTP calls
        /// </summary>
        public int ProviderHttpTimeoutSeconds { get; set; }

        /// <summary>
        /// Download chunk size in MB
        /// </summary>
        public int ProviderDownloadChunkSizeMb { get; set; }

        /// <summary>
        /// Upload chunk size in MB
        /// </summary>
        public int ProviderUploadChunkSizeMb { get; set; }

        /// <summary>
        /// Maximum number of concurrent network operations
        /// </summary>
        public int ProviderAPIMaxConcurrency { get; set; }
        
        /// <summary>
        /// Staggered delay to wait before each network operation starts to ensure an API cooldown period, while other network operations are running
        /// </summary>
        public int ProviderAPIConcurrencyDelayMillisecs { get; set; }

        /// <summary>
        /// checked-out files cleanup interval
        /// </summary>
        public int CheckedOutFilesCleanupIntervalSecs { get; set; }
    }
}
