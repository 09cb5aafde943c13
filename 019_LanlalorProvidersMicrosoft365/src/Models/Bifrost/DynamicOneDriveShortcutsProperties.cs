using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with dynamic MS OneDrive.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DynamicOneDriveShortcutsProperties
    {
        /// <summary>
        /// Lifetime in seconds of the delta cache instance.
        /// </summary>
        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        public ProviderCacheTypes ProviderCacheTypes { get; set; }

        public bool EnableV2Compatibility { get; set; }
    }
}
