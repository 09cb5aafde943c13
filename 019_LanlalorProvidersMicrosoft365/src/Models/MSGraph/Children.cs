/*
 * Collects a paged Graph listing: the Value items plus the OData next, delta and context links,
 * mapped by their JSON names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class Children<TItem>
    {
        [JsonProperty("@odata.nextLink")]
        public string NextLink { get; set; }

        [JsonProperty("@odata.deltaLink")]
        public string DeltaLink { get; set; }

        [JsonProperty("@odata.context")]
        public string Context { get; set; }

        public List<TItem> Value { get; set; } = new List<TItem>();

        /// <summary>
        /// Appends the source items and takes its links; a null source clears both links but leaves
        /// Context and Value unchanged.
        /// </summary>
        public void UpdateFrom(Children<TItem> source)
        {
            NextLink = source?.NextLink;
            DeltaLink = source?.DeltaLink;
            if (source != null)
            {
                Context = source.Context;
                Value.AddRange(source.Value);
            }
        }
    }
}
