using WELTERIA.PRIVERIO.Authentication.Models;
using Microsoft.Identity.Client;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// Owns the MSAL client app, built from the Azure environment passed to Initialize.
    /// </summary>
    public interface IMsalApplicationService
    {
        /// <summary>
        /// Sets a flag indicating whether the application should use WAM
        /// </summary>
        bool UseWam { set; }

        /// <summary>
        /// Initialize the application service
        /// </summary>
        Task Initialize(AzureEnvironment azureEnvironment, bool enableWam = true);

        /// <summary>
        /// Gets the application to use for authentication
        /// </summary>
        Task<ClientApp> GetMsalAppAsync();
        /// <summary>
        /// Returns the users token cache object
        /// </summary>
        JObject GetUserTokenCache();
        /// <summary>
        /// Force recreation of the client. Eg for when the Environment has changed
        /// </summary>
        Task RecreateClientAsync();
    }
}
