/*
 * Shapes a channel-registered notify message. It combines the base type and version with a payload
 * that holds the shared periods and a list of resources. Each resource is described by source,
 * subject and resource type strings. Payload and Resources stay null when the JSON omits them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Models.NotifyModel
{
    public class NotifyChannelRegisteredEventBody : NotifyBody
    {
        [JsonProperty("payload")]
        public NotifyChannelRegisteredEventPayload Payload { get; set; }
    }
    
    public class NotifyChannelRegisteredEventPayload : BaseNotifyPayload
    {
        [JsonProperty("resources")]
        public IEnumerable<NotifyChannelRegisteredEventResource> Resources { get; set; }
    }
    
    public class NotifyChannelRegisteredEventResource
    {
        [JsonProperty("source")]
        public string Source { get; set; }
        [JsonProperty("subject")]
        public string Subject { get; set; }
        [JsonProperty("resourceType")]
        public string ResourceType { get; set; }
    }
}
