/*
 * Holds settings for one directly configured Microsoft Team; any value left unset keeps the
 * default assigned here.
 */
using System.Collections.Generic;

using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    public class DirectMicrosoftTeamProperties
    {
        public string TeamId { get; set; } = string.Empty;

        public bool IsMsIconsDisabled { get; set; }
        
        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        public ProviderCacheTypes ProviderCacheTypes { get; set; }

        public bool IsShowArchivedChannelsEnabled { get; set; }

        /// <summary>
        /// Starts as an empty list, so code reading exclusions needs no null check when the setting
        /// is absent.
        /// </summary>
        public List<SiteExclusion> SiteExclusions { get; set; } = new ();
    }
}
