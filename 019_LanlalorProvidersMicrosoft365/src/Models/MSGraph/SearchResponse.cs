using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// simple response object for MSGraph Search API
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SearchResponse<T> where T : class
    {
        /// <summary>
        /// One entry per search request sent in the body.
        /// </summary>
        public List<SearchResponseBody<T>> Value { get; set; }
    }
}
