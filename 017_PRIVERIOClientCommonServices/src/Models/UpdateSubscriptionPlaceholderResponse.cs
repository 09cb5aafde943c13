/*
 * Returns the updated subscription details as one required, init-only member.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class UpdateSubscriptionPlaceholderResponse
{
    public required SubscriptionDetails Subscription { get; init; }
}
