/*
 * Request body for creating a drive item; conflict behaviour defaults to "fail", and File or
 * Folder is set to choose the item kind.
 */
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class CreateItemRequest
    {
        public string Name {  get; set; }

        [JsonProperty("@microsoft.graph.conflictBehavior")]
        public string ConflictBehavior { get; set; } = "fail";

        public object File { get; set; }

        public object Folder { get; set; }
    }
}
