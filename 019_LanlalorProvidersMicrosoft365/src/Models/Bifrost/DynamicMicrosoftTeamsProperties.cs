using System.Collections.Generic;

using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with dynamic MS Teams.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DynamicMicrosoftTeamsProperties
    {
        /// <summary>
        /// When true, Microsoft icons are not shown for items.
        /// </summary>
        public bool IsMsIconsDisabled { get; set; }

        /// <summary>
        /// Lifetime in seconds of the delta cache instance.
        /// </summary>
        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        public ProviderCacheTypes ProviderCacheTypes { get; set; }

        /// <summary>
        /// When true, archived teams are listed too.
        /// </summary>
        public bool IsShowArchivedTeamsEnabled { get; set; }

        public bool EnableV2Compatibility { get; set; }

        /// <summary>
        /// Starts empty, so no team site is excluded unless configured.
        /// </summary>
        public List<SiteExclusion> SiteExclusions { get; set; } = new ();
    }
}
