/*
 * Base notify message with type and version strings, which stay empty when the JSON omits them.
 */
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Models.NotifyModel
{
    public class NotifyBody
    {
        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;
        [JsonProperty("version")]
        public string Version { get; set; } = string.Empty;
    }
}
