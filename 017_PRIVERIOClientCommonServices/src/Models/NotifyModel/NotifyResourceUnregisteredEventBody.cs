/*
 * Shapes a resource-unregistered notify message. Its payload does not inherit BaseNotifyPayload,
 * so it carries only the resource list and no periods.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Models.NotifyModel
{
    public class NotifyResourceUnregisteredEventBody : NotifyBody
    {
        [JsonProperty("payload")]
        public NotifyResourceUnregisteredEventPayload Payload { get; set; }
    }
    
    public class NotifyResourceUnregisteredEventPayload
    {
        [JsonProperty("resources")]
        public IEnumerable<NotifyResourceUnregisteredResource> Resources { get; set; }
    }
    
    public class NotifyResourceUnregisteredResource
    {
        [JsonProperty("source")]
        public string Source { get; set; }
        /// <summary>
        /// The JSON property subject is read into ClientState; no member here takes the name
        /// Subject.
        /// </summary>
        [JsonProperty("subject")]
        public string ClientState { get; set; }
        [JsonProperty("resourceType")]
        public string ResourceType { get; set; }
    }
}
