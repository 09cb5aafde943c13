/*
 * Holds the details for one sign-in attempt: a discovery type and username, with an optional
 * password. UserId can be set, but neither constructor assigns it.
 */
namespace WELTERIA.PRIVERIO.Authentication.Models
{
    public class AuthDetails
    {
        public DiscoveryType DiscoveryType { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string UserId{ get; set; }
        /// <summary>
        /// Leaves Password null.
        /// </summary>
        public AuthDetails(DiscoveryType discoveryType, string username)
        {
            DiscoveryType = discoveryType;
            Username = username;
        }
        public AuthDetails(DiscoveryType discoveryType, string username,string password)
        {
            DiscoveryType = discoveryType;
            Username = username;
            Password = password;
        }
    }
}
