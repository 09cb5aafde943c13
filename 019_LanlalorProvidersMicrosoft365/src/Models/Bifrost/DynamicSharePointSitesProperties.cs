using System.Collections.Generic;

using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with dynamic MS SharePoint.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DynamicSharePointSitesProperties
    {
        /// <summary>
        /// Microsoft 365 HierarchyType that will be followed.
        /// Defaults to Flat.
        /// </summary>
        public DynamicSPOHierarchyTypes HierarchyType { get; set; } = DynamicSPOHierarchyTypes.Flat;

        /// <summary>
        /// Turns on the V2 compatibility behavior for site listing.
        /// </summary>
        public bool EnableV2Compatibility { get; set; }

        /// <summary>
        /// When empty, no custom attribute is used to name sites.
        /// </summary>
        public string CustomSiteNameAttribute { get; set; } = string.Empty;

        public bool IsMsIconsDisabled { get; set; }

        /// <summary>
        /// Lifetime in seconds of the delta cache instance.
        /// </summary>
        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        /// <summary>
        /// Lifetime in seconds of the whole site state cache instance.
        /// </summary>
        public int SiteStateCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultSiteStateCacheInstanceLifetimeInSeconds;

        /// <summary>
        /// Lifetime in seconds of a single site state cache entry, separate from the instance
        /// lifetime.
        /// </summary>
        public int SiteStateCacheItemLifetimeInSeconds { get; set; } = ProviderConstants.DefaultSiteStateCacheLifetimeInSeconds;

        /// <summary>
        /// Starts empty, so no site is excluded unless configured.
        /// </summary>
        public List<SiteExclusion> SiteExclusions { get; set; } = new ();

        /// <summary>
        /// Extra site kinds to include beyond the default listing.
        /// </summary>
        public AdditionalSiteTypes AdditionalSiteTypes { get; set; }

        public ProviderCacheTypes ProviderCacheTypes { get; set; }
    }
}
