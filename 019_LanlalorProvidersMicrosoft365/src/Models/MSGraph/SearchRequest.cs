using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// request to search MS Graph v1.0 across site :
    /// https://docs.microsoft.com/en-us/graph/api/search-query?view=graph-rest-1.0&amp;tabs=http#example-3-search-across-a-hierarchy-using-odatatype
    /// </summary>
    public class SearchRequest
    {
        /// <summary>
        /// Search request body; Graph expects a list, even when only one query is sent.
        /// </summary>
        public List<SearchRequestItem> Requests { get; set; }
    }
}
