/*
 * Declares token acquisition against a ClientApp for a list of scopes. Silent, interactive and
 * MSAL-silent variants each return an MSAL AuthenticationResult. The Azure environment is supplied
 * through a separate setter.
 */
using WELTERIA.PRIVERIO.Authentication.Models;
using Microsoft.Identity.Client;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    public interface IMsalAuthWAM
    {
        Task<AuthenticationResult> AuthenticateSilent(ClientApp clientApp, bool disableIWA, List<string> scopes);
        Task<AuthenticationResult> AuthenticateInteractive(ClientApp clientApp, List<string> scopes);
        Task<AuthenticationResult> AuthenticateMsalSilent(ClientApp clientApp, List<string> scopes);
        void SetAzureEnvironment(AzureEnvironment azureEnvironment);
    }
}
