using WELTERIA.PRIVERIO.Authentication.Models;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// Works out which user to sign in and remembers the identity that signed in last.
    /// </summary>
    public interface IDiscoveryService
    {
        Task ClearUsername();
        Task SetUsername(string username, bool manual);
        Task SetIdentity(string userId, string username, bool manual);
        IdentityDetails GetLastKnownIdentity();
        Task<AuthDetails> DiscoverUser();
    }
}
