/*
 * One page of list-data stream output: optional rows, first and last row numbers, row limit,
 * next-page link, and the filter and sort settings in force.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointItemStream
    {
        public List<SharePointItemStreamRow>? Row { get; set; }

        public int FirstRow { get; set; }

        public int LastRow { get; set; }

        public int RowLimit { get; set; }

        public string? NextHref { get; set; }

        public string? FilterLink { get; set; }

        public string? SortField { get; set; }

        public string? SortDir { get; set; }
    }
}
