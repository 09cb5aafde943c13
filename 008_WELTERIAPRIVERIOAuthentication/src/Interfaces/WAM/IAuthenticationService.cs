/*
 * Declares the authentication contract: setup from an environment name and version, a cache path
 * setter, silent and interactive sign-in keyed by application and tenancy GUIDs, setting a
 * username, and logout.
 */
using Microsoft.Identity.Client;
using System;
using System.Threading.Tasks;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    public interface IAuthenticationService
    {
        void Initialize(string azureEnvironmentName, string version);
        void SetAuthDataCachePath(string path);
        Task<AuthenticationData> AuthenticateSilent(Guid applicationId, Guid tenancyId);
        Task<AuthenticationData> AuthenticateInteractive(Guid applicationId, Guid tenancyId);
        Task SetUsername(string username);
        Task Logout();
    }
}
