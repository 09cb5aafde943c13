using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Query for MS Graph search api
    /// https://docs.microsoft.com/en-us/graph/api/search-query?view=graph-rest-1.0&amp;tabs=http#example-3-search-across-a-hierarchy-using-odatatype
    /// </summary>
    public class SearchRequestQuery
    {
        /// <summary>
        /// Free text search expression passed straight to Graph.
        /// </summary>
        public string QueryString { get; set; }
    }
}
