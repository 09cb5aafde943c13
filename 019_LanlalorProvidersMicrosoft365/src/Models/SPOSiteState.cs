/*
 * Cache dictionary item for one site: its ID, a lock flag, and nullable document-library and
 * subsite flags that stay null unless passed to the constructor.
 */
using Lanlalor.Providers.Common.Models;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class SPOSiteState : CacheDictionaryItem
    {
        public string SiteId { get; set; }
        public bool? HasDocLibs { get; set; }
        public bool? HasSubSites { get; set; }
        public bool IsLocked { get; set; }

        public SPOSiteState(string siteId, bool isLocked, bool? hasDocLibs = null, bool? hasSubSites = null)
        {
            SiteId = siteId;
            HasDocLibs = hasDocLibs;
            IsLocked = isLocked;
            HasSubSites = hasSubSites;
        }
    }
}
