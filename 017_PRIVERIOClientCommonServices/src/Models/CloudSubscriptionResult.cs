/*
 * Init-only result of a cloud subscription request: an id, the expiry time kept as text, and an
 * error value.
 */
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class CloudSubscriptionResult
{
    public required string SubscriptionId { get; init; }
    public required string ExpiryTime { get; init; }
    public required CloudSubscriptionError Error { get; init; }
}
