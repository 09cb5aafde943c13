/*
 * Bundles the identifiers for one SharePoint document library: a URL helper, the site, list, web
 * and list-user IDs, and the matching Graph drive ID. The constructor copies each argument
 * straight into its property and accepts nulls for all of them; every property stays settable
 * afterwards.
 */
using Lanlalor.Providers.Microsoft365.Helpers;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class SPODriveData
    {
        public SPODriveData(SPOUrlHelper? spoLibraryUrlHelper, string? siteId, string? listId, string? webId,
            string? listUserId, string? msGraphDriveId)
        {
            SPOLibraryUrlHelper = spoLibraryUrlHelper;
            SiteId = siteId;
            ListId = listId;
            WebId = webId;
            ListUserId = listUserId;
            MsGraphDriveId = msGraphDriveId;
        }

        public SPOUrlHelper? SPOLibraryUrlHelper { get; set; }
        public string? SiteId { get; set; }
        public string? ListId { get; set; }
        public string? WebId { get; set; }
        public string? ListUserId { get; set; }
        public string? MsGraphDriveId { get; set; }
    }
}
