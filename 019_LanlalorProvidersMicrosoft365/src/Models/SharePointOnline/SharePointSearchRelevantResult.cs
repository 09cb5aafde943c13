/*
 * Result table plus the total row count and the number of rows returned.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchRelevantResult
    {
        public SharePointSearchResultTable? Table { get; set; }

        public int TotalRows { get; set; }

        public int RowCount { get; set; }
    }
}
