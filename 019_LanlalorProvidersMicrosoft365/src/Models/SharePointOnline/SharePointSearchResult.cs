/*
 * Top-level search response holding the primary query result.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchResult
    {
        public SharePointSearchQueryResult PrimaryQueryResult { get; set; }
    }
}
