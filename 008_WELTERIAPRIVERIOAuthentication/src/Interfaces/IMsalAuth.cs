using Microsoft.Identity.Client;
using WELTERIA.PRIVERIO.Authentication.Models;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// MSAL sign-in flows for one discovered user; results are MSAL AuthenticationResult, or null
    /// when a flow could not sign the user in.
    /// </summary>
    public interface IMsalAuth
    {
        /// <summary>
        /// Set before authenticating so requests target the right cloud.
        /// </summary>
        void SetAzureEnvironment(AzureEnvironment environment);
        Task<AuthenticationResult> AuthenticateSilent(IPublicClientApplication clientApp, AuthDetails authDetails, bool disableIWA);
        Task<AuthenticationResult> AuthenticateInteractive(IPublicClientApplication clientApp, AuthDetails authDetails);
    }
}
