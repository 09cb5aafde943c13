using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Request body for moving/renaming a DriveItem via MSGraph.
    /// </summary>
    public class MoveItemRequest
    {
        public String Name { get; set; }

        /// <summary>
        /// Target folder; leaving it null keeps the item in place, so only the name changes.
        /// </summary>
        public ParentReference ParentReference { get; set; }

        public FileSystemInfoFacet FileSystemInfo { get; set; }

        /// <summary>
        /// Serialized under the Graph annotation name so the service applies the requested conflict
        /// behavior on a name clash.
        /// </summary>
        [JsonProperty("@microsoft.graph.conflictBehavior")]
        public String ConflictBehavior { get; set; }
    }
}
