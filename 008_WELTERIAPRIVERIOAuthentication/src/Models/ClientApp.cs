using Microsoft.Identity.Client;

namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// Pairs a public client application with whether it was built to sign in through the WAM
    /// broker, so callers can pick the broker or the web view path.
    /// </summary>
    public class ClientApp
    {
        /// <summary>
        /// Determines if <see cref="PublicClientApplication"/> is either WAM-Enabled or not.
        /// </summary>
        public bool WamEnabled { get; set; }

        /// <summary>
        /// The Client Application
        /// </summary>
        public IPublicClientApplication PublicClientApplication { get; set; }

        public ClientApp(IPublicClientApplication publicClientApplication, bool wamEnabled)
        {
            WamEnabled = wamEnabled;
            PublicClientApplication = publicClientApplication;
        }
    }
}
