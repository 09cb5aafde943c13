using System.Collections.Generic;

using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with direct MS SharePoint Site.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DirectSharePointSiteProperties
    {
        /// <summary>
        /// URL that can access a single SharePoint Site.
        /// </summary>
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Lifetime in seconds of the delta cache instance for this site.
        /// </summary>
        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        /// <summary>
        /// Lifetime in seconds of the whole site state cache instance.
        /// </summary>
        public int SiteStateCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultSiteStateCacheInstanceLifetimeInSeconds;

        /// <summary>
        /// Lifetime in seconds of a single entry in the site state cache, separate from the
        /// instance lifetime above.
        /// </summary>
        public int SiteStateCacheItemLifetimeInSeconds { get; set; } = ProviderConstants.DefaultSiteStateCacheLifetimeInSeconds;

        /// <summary>
        /// Microsoft 365 HierarchyType that will be followed.
        /// Defaults to Flat.
        /// </summary>
        public DynamicSPOHierarchyTypes HierarchyType { get; set; } = DynamicSPOHierarchyTypes.Flat;

        /// <summary>
        /// True by default, so subsites are left out unless this is switched off.
        /// </summary>
        public bool IsIncludeSubSitesDisabled { get; set; } = true;

        public bool EnableV2Compatibility { get; set; }

        /// <summary>
        /// When empty, no custom attribute is used to name sites.
        /// </summary>
        public string CustomSiteNameAttribute { get; set; } = string.Empty;

        /// <summary>
        /// Starts empty, so no site is excluded unless configured.
        /// </summary>
        public List<SiteExclusion> SiteExclusions { get; set; } = new ();

        public ProviderCacheTypes ProviderCacheTypes { get; set; }
    }
}
