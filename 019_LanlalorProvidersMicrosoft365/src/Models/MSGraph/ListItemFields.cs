using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// The list item fields the drive item requests expand: $expand=fields($select=_UIVersionString,CheckoutUserLookupId).
    /// </summary>
    public class ListItemFields
    {
        /// <summary>
        /// The item's version label, e.g. "3.0".
        /// </summary>
        [JsonProperty("_UIVersionString")]
        public string VersionId { get; set; }

        /// <summary>
        /// The lookup ID of the user who has the item checked out; null when it is not checked out.
        /// </summary>
        public int? CheckoutUserLookupId { get; set; }

        /// <summary>
        /// The item's absolute URL as encoded by SharePoint.
        /// </summary>
        public string EncodedAbsUrl { get; set; }

        public string Title { get; set; }
    }
}
