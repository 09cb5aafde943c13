/*
 * Holds the period fields shared by notify payloads, mapped by Newtonsoft.Json from camelCase
 * names. A field missing from the JSON is left at zero.
 */
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Models.NotifyModel
{
    public abstract class BaseNotifyPayload
    {
        [JsonProperty("notificationPeriod")]
        public uint NotificationPeriod { get; set; }
        [JsonProperty("activeDeltaPeriod")]
        public uint ActiveDeltaPeriod { get; set; }
        [JsonProperty("fallbackDeltaPeriod")]
        public uint FallbackDeltaPeriod { get; set; }
    }
}
