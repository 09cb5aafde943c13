using System;

namespace PRIVERIO.Client.CommonServices.Models;

/// <summary>
/// Required expiry of a subscription, shared by the request and update responses.
/// </summary>
public class SubscriptionDetails
{
    public required DateTime ExpiryTS { get; init; }
}
