/*
 * Shapes a drive-item-changed notify message. It combines the base type and version with a payload
 * of shared periods and resources. Each resource names a subscription id, client state, expiry
 * time, tenant, resource path and change type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Models.NotifyModel
{
    public class NotifyDriveItemChangedEventBody : NotifyBody
    {
        [JsonProperty("payload")]
        public NotifyDriveItemChangedEventPayload Payload { get; set; }
    }
    
    public class NotifyDriveItemChangedEventPayload : BaseNotifyPayload
    {
        [JsonProperty("resources")]
        public IEnumerable<NotifyDriveItemChangedEventResource> Resources { get; set; }
    }
    
    public class NotifyDriveItemChangedEventResource
    {
        [JsonProperty("subscriptionId")]
        public Guid SubscriptionId { get; set; }
        [JsonProperty("clientState")]
        public string ClientState { get; set; }
        /// <summary>
        /// An expiry missing from the JSON is left at DateTime.MinValue.
        /// </summary>
        [JsonProperty("subscriptionExpirationDateTime")]
        public DateTime SubscriptionExpirationDateTime { get; set; }
        [JsonProperty("tenantId")]
        public Guid TenantId { get; set; }
        [JsonProperty("resource")]
        public string Resource { get; set; }
        [JsonProperty("changeType")]
        public string ChangeType { get; set; }
    }
}
