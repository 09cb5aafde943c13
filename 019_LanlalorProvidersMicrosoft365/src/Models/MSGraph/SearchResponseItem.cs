/*
 * Groups one container of search hits, with Total and MoreResultsAvailable describing results
 * beyond the hits returned here.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// MS Graph Search Api response DTO
    /// https://docs.microsoft.com/en-us/graph/api/search-query?view=graph-rest-1.0&amp;tabs=http#example-3-search-across-a-hierarchy-using-odatatype
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SearchResponseItem<T> where T : class
    {
        public List<SearchResponseHit<T>> Hits { get; set; }

        /// <summary>
        /// When true, Total exceeds the hits received so far and a request with a larger From
        /// reaches the rest.
        /// </summary>
        public bool MoreResultsAvailable { get; set; }

        public int Total { get; set; }
    }
}
