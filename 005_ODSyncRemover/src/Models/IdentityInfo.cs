/*
 * Pairs the user id and username that GetLastKnownIdentity reads; both default to empty.
 */
namespace ODSyncRemover.Models;

public sealed class IdentityInfo
{
    public string UserId { get; init; } = string.Empty;
    public string Username { get; init; } = string.Empty;
}
