using ODSyncRemover.Models;

namespace ODSyncRemover.Interfaces;

internal interface IAuthClient
{
    /// <summary>
    /// The last PRIVERIO account that is still signed in, or null.
    /// </summary>
    IdentityInfo? GetLastKnownIdentity();

    /// <summary>
    /// The user's cached SharePoint tokens, or null when there is no readable cache.
    /// </summary>
    Task<AuthData?> TryGetAuthDataAsync(string userId);
}
