/*
 * Requests a subscription for one cloud resource on a channel from a named source, flagging
 * whether the caller is a passive subscriber.
 */
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class RequestSubscriptionRequest
{
    public required string ResourceId { get; init; }
    public required CloudResourceType CloudResourceType { get; init; }
    public required string ChannelId { get; init; }
    public required string Source { get; init; }
    public required bool CallerIsPassiveSubscriber { get; init; }
}
