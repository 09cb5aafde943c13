/*
 * One search result row, held as a list of property cells.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchResultRow
    {
        public List<SharePointSearchProperty> Cells { get; set; }
    }
}
