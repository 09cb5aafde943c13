/*
 * Holds the search result rows; the list may be null.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchResultTable
    {
        public List<SharePointSearchResultRow>? Rows { get; set; }
    }
}
