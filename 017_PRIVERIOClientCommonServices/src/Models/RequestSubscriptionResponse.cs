/*
 * Pairs the required subscription details with the required placeholder details.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class RequestSubscriptionResponse
{
    public required SubscriptionDetails Subscription { get; init; }
    public required PlaceholderDetails Placeholder { get; init; }
}
