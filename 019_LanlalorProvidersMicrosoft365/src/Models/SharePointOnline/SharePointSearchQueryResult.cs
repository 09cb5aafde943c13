/*
 * Wraps the relevant results of a primary search query, which may be null.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchQueryResult
    {
        public SharePointSearchRelevantResult? RelevantResults { get; set; }
    }
}
