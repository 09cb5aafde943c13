/*
 * Accumulates the DriveItems of a delta query together with its next and delta links.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class Delta
    {
        [JsonProperty("@odata.nextLink")]
        public string NextLink { get; set; }

        [JsonProperty("@odata.deltaLink")]
        public string DeltaLink { get; set; }

        public List<DriveItem> Value { get; set; } = new List<DriveItem>();

        /// <summary>
        /// Appends the given items and replaces DeltaLink; NextLink is left as it was.
        /// </summary>
        public void UpdateFrom(List<DriveItem> source, string deltaLink)
        {
            DeltaLink = deltaLink;
            Value.AddRange(source);
        }
    }
}
