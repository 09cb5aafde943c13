/*
 * Asks for a notification channel for one cloud resource. All four members are required and
 * init-only, so each is set once in the initializer.
 */
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class NotificationChannelRequest
    {
        public required string ChannelId { get; init; }
        public required string CloudResourceId { get; init; }
        public required string Source { get; init; }
        public required CloudResourceType CloudResourceType { get; init; }
    }
}
