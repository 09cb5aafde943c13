/*
 * One entry in SearchResponse.Value, whose HitsContainers carry hits with resources of type T.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class SearchResponseBody<T> where T : class
    {
        public List<SearchResponseItem<T>> HitsContainers { get; set; }
    }
}
