/*
 * Updates a placeholder with the remote subscription's id, client state and expiry for one cloud
 * resource. Every member is required and set once.
 */
using System;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class UpdateSubscriptionPlaceholderRequest
{
    public required Guid PlaceholderId { get; init; }
    public required CloudResourceType CloudResourceType { get; init; }
    public required string ResourceId { get; init; }
    public required string ClientState { get; init; }
    public required string RemoteSubscriptionId { get; init; }
    public required DateTime RemoteSubscriptionExpiryTS { get; init; }
}
