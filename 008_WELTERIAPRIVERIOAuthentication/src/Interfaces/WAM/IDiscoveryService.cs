/*
 * Holds a current user as AuthDetails and declares ways to clear, set, rename or discover that
 * user.
 */
using WELTERIA.PRIVERIO.Authentication.Models;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    public interface IDiscoveryService
    {
        AuthDetails CurrentUser { get; }
        void ClearUser();
        void SetUser(string userId, string username);
        void SetUsername(string username);
        AuthDetails DiscoverUser();
    }
}
