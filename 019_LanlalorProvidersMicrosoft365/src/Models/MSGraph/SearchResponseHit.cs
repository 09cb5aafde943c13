using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// MS Graph Search Api response DTO
    /// https://docs.microsoft.com/en-us/graph/api/search-query?view=graph-rest-1.0&amp;tabs=http#example-3-search-across-a-hierarchy-using-odatatype
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SearchResponseHit<T> where T : class
    {
        /// <summary>
        /// Deserialized hit payload, typed by the caller for the entity searched.
        /// </summary>
        public T Resource { get; set; }
    }
}
