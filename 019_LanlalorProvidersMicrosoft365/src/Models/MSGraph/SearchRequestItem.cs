/*
 * One query entry of a Graph search request; Size defaults to 100 and From to 0, so an unchanged
 * item asks for the first 100 hits.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// MS Graph search api
    /// https://docs.microsoft.com/en-us/graph/api/search-query?view=graph-rest-1.0&amp;tabs=http#example-3-search-across-a-hierarchy-using-odatatype
    /// </summary>
    public class SearchRequestItem
    {
        public List<string> EntityTypes { get; set; }

        public int Size { get; set; } = 100;

        public List<string> Fields { get; set; }

        /// <summary>
        /// Offset into the results; with Size 100, From 100 addresses hits 101 to 200.
        /// </summary>
        public int From { get; set; }

        public SearchRequestQuery Query { get; set; }

        public bool TrimDuplicates { get; set; }
    }
}
