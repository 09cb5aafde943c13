using System;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// SharePoint identifiers of a drive or item - https://learn.microsoft.com/en-us/graph/api/resources/sharepointids?view=graph-rest-1.0
    /// </summary>
    public class SharePointIds
    {
        public string SiteId { get; set; }

        public string SiteUrl { get; set; }

        public string WebId { get; set; }

        public string ListId { get; set; }

        public string ListItemId { get; set; }

        public string ListItemUniqueId { get; set; }

        public string TenantId { get; set; }
    }
}
