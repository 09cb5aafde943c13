/*
 * Signs a user in through MSAL, either silently or interactively, and builds an AuthenticationData
 * bundle holding Graph tokens plus SharePoint tokens for the tenant's sites. Initialize must run
 * first, because it sets the Azure environment that Authenticate, the Graph URL and the SharePoint
 * host names all read. A successful sign-in records the user on the discovery service and writes
 * the result to the auth data cache; Logout undoes both and removes the matching MSAL account.
 * Socket and WAM broker errors rebuild the MSAL client, and some of them retry once before the
 * request is treated as failed.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using WELTERIA.PRIVERIO.Authentication.Enums;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Authentication.Models;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Welteria.ProxyDiscovery;
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{
    public class AuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// Combined with _version, this forms the User-Agent sent to Graph and stored in the
        /// returned AuthenticationData.
        /// </summary>
        private string     _clientId;
        /// <summary>
        /// Holds a fixed default until Initialize replaces it with the caller's version.
        /// </summary>
        private string     _version;
        private readonly   AuthPolicySettings            _authPolicy;
        private readonly   IDiscoveryService             _discoveryServiceWam;
        private readonly   ILog                          _log;
        private readonly   IMsalAuthWAM                  _msalAuthWam;
        private readonly   IRegistryKeyHelper            _registryKeyHelper;
        private readonly   IMsalApplicationService       _msalApp;
        private readonly   IProxyWrapper                 _proxyWrapper;
        /// <summary>
        /// Flags checked on every Authenticate call to decide whether the MSAL app is initialised
        /// with WAM enabled.
        /// </summary>
        private readonly   DisabledAuthFlows             _disabledAuthFlows;
        /// <summary>
        /// Left null until Initialize runs, so Authenticate and the SharePoint lookups depend on
        /// Initialize having been called.
        /// </summary>
        private AzureEnvironment                         _azureEnvironment;
        /// <summary>
        /// Built here rather than injected; Authenticate writes to it on success,
        /// SetAuthDataCachePath points it at a location, and Logout deletes it.
        /// </summary>
        private readonly   AuthDataCacheStore            _authDataCacheStore;

        public AuthenticationService(AuthPolicySettings authPolicy, IDiscoveryService discoveryServiceWam, ILog log,
                                     IMsalAuthWAM        msalAuthWam,
                                     IMsalApplicationService msalApp,
                                     IRegistryKeyHelper registryHelper, IProxyWrapper proxyWrapper, DisabledAuthFlows disabledAuthFlows)
        {
            _authPolicy = authPolicy;
            _discoveryServiceWam = discoveryServiceWam;
            _log = log;
            _msalAuthWam = msalAuthWam;
            _msalApp = msalApp;
            _registryKeyHelper = registryHelper;
            _clientId = authPolicy.AzureApplicationId?.ToString() ?? "00000000-0000-0000-0000-000000000000";
            _version = "0.0.0.0";
            _proxyWrapper = proxyWrapper;
            _disabledAuthFlows = disabledAuthFlows;
            _authDataCacheStore = new AuthDataCacheStore(registryHelper,log);
        }

        public void Initialize(string azureEnvironmentName, string version)
        {
            // The same environment object is passed to the WAM helper so both resolve the same
            // cloud endpoints.
            _azureEnvironment = new AzureEnvironment(azureEnvironmentName);
            _msalAuthWam.SetAzureEnvironment(_azureEnvironment);
            _version = version;
        }

        public void SetAuthDataCachePath(string path) => _authDataCacheStore.SetCachePath(path);

        public Task SetUsername(string username)
        {
            _discoveryServiceWam.SetUsername(username);
            return Task.CompletedTask;
        }

        public async Task<AuthenticationData> AuthenticateSilent(Guid applicationId, Guid tenancyId)
        {
            return await Authenticate(true, applicationId, tenancyId);
        }
        public async  Task<AuthenticationData> AuthenticateInteractive(Guid applicationId, Guid tenancyId)
        {
            return await Authenticate(false, applicationId, tenancyId);
        }

        /// <summary>
        /// Removes only the MSAL account whose username matches the discovered current user, and
        /// skips removal when that user's discovery type is Skip. The user is cleared and the cache
        /// deleted even if no app or accounts exist, but an exception before those steps leaves
        /// both untouched, because the catch only logs it.
        /// </summary>
        public async Task Logout()
        {
            try
            {
                var clientApp = await _msalApp.GetMsalAppAsync();
                if (clientApp is not null)
                {
                    var accounts = await clientApp.PublicClientApplication.GetAccountsAsync();
                    if (accounts is not null)
                    {
                        var currentUser = _discoveryServiceWam.CurrentUser;
                        if (currentUser is not null && currentUser.DiscoveryType != DiscoveryType.Skip)
                        {
                            var currentUserSession = accounts.Where(a => a.Username == currentUser.Username).FirstOrDefault();
                            if (currentUserSession is not null)
                            {
                                await clientApp.PublicClientApplication.RemoveAsync(currentUserSession);
                            }
                        }
                    }
                }
                _discoveryServiceWam.ClearUser();
                _authDataCacheStore.TryDelete();
            }
            catch (Exception e)
            {
                _log.WriteWarning($"Unable to log out because {e}");
            }
        }

        /// <summary>
        /// retryAttempts caps recovery at one retry: each retry path passes 1, so a second failure
        /// of the same kind falls through to the failure checks below.
        /// </summary>
        private async Task<AuthenticationData> Authenticate(bool silent, Guid applicationId, Guid tenancyId, int retryAttempts = 0)
        {
            _log.WriteInfo("Auth username: '" + _discoveryServiceWam?.CurrentUser?.Username + "'");
            // Runs on every call, retries included, re-deriving the WAM choice from the
            // disabled-flows policy.
            await _msalApp.Initialize(_azureEnvironment, !_disabledAuthFlows.HasFlag(DisabledAuthFlows.DisableWAM));
            var clientApp = await _msalApp.GetMsalAppAsync();
            AuthenticationResult? authResult = null;
            try
            {
                authResult = await PerformAuthentication(silent, clientApp, ConstantsHelper.Scopes());
            }
            catch (AuthenticationPossibleConsentException)
            {
                _log.WriteWarning("The consent flow was performed by a different user than who started the authentication, restarting authentication");
                // Rethrown unchanged so the caller can restart authentication; no client rebuild
                // happens here.
                throw;
            }
            catch (SocketException)
            {
                _log.WriteWarning("We are recovering from a socket error, most likely proxy changing or network state. Attemping refresh of client");
                await _msalApp.RecreateClientAsync();
                // Only a first silent attempt is retried; an interactive or second failure leaves
                // authResult null and ends in the failure exception below.
                if (silent == true && retryAttempts == 0)
                {
                    return await Authenticate(silent, applicationId, tenancyId, retryAttempts + 1);
                }
            }
            catch (WAMBrokerHiddenExcpetion)
            {
                _log.WriteWarning($"WAM broker is not available, attempting to disable WAM with retry {retryAttempts}");
                _msalApp.UseWam = false;
                await _msalApp.RecreateClientAsync();
                // Unlike the socket case, this retries for both silent and interactive calls, now
                // with WAM switched off.
                if (retryAttempts == 0)
                {
                    _log.WriteInfo("Retrying authentication with WAM disabled");
                    return await Authenticate(silent, applicationId, tenancyId, retryAttempts + 1);
                }
            }
            catch (WAMBrokerVisibleExcpetion)
            {
                _log.WriteWarning("WAM broker is not available, disabling WAM for future logins on this session");
                _msalApp.UseWam = false;
                await _msalApp.RecreateClientAsync();
            }
            // A result without a user token cache also counts as failure, and the exception type
            // tells silent failures apart from interactive ones.
            if (authResult == null || _msalApp.GetUserTokenCache() == null)
            {
                if (silent)
                {
                    _log?.WriteInfo("Unable to perform silent authentication");
                    throw new SilentAuthenticationFailed("Unable to perform silent authentication");
                }
                _log?.WriteInfo("Unable to perform interactive authentication");
                throw new InteractiveAuthenticationFailed("Unable to perform interactive authentication");
            }

            // The user is recorded before the SharePoint lookup, so it stays set even if building
            // the data below fails.
            _discoveryServiceWam.SetUser(authResult.UniqueId, authResult.Account.Username);

            AuthenticationData? authenticationData = null;
            try
            {
                var userAgent = $"ISV|TelmeMex|{_clientId}/{_version}";
                authenticationData = new AuthenticationData
                {
                    Username = authResult.Account.Username,
                    GraphUserId  = authResult.UniqueId,
                    GraphTenancyId = authResult.TenantId,
                    ApplicationId  = applicationId,
                    TenancyId      = tenancyId,
                    GraphToken = authResult.AccessToken,
                    GraphIdToken = authResult.IdToken,
                    GraphExpiryTime = authResult.ExpiresOn,


                    UserAgentHeader = userAgent,
                    SPOAuthentications= await GetSharePointTokens(authResult.AccessToken, _msalApp, userAgent)
                    
                };
            }
            catch
            {
                return null;
            }

            _authDataCacheStore.TryWrite(authenticationData);

            return authenticationData;

        }
        private async Task<AuthenticationResult> PerformAuthentication(bool silent, ClientApp clientApp, List<string> scopes)
        {
            // Silent sign-in also passes the IWA policy flag; interactive sign-in uses only the
            // client and scopes.
            return silent ? await _msalAuthWam.AuthenticateSilent(clientApp, _authPolicy.DisableIWA, scopes) : await _msalAuthWam.AuthenticateInteractive(clientApp, scopes);
        }

        private async Task<List<SharePointAuthenticationData>> GetSharePointTokens(string graphAccessToken, IMsalApplicationService msalAppServiceWam, string userAgent)
        {
            List<SharePointAuthenticationData> sharepointTokens = new List<SharePointAuthenticationData>();
            try
            {
                _log.WriteDebug("Retrieving sharepoint tokens using the MSAL token");
                var proxyAwareHttpClientFactory = new ProxyAwareHttpClientFactory(_log, _proxyWrapper);
                // The client is created for this call only and disposed at the end, so the headers
                // GetSharePointDomain sets on it do not outlive the lookup.
                using (var client = proxyAwareHttpClientFactory.GetHttpClient())
                { 
                    var sharePointDomains = await GetSharePointDomain(client, graphAccessToken, userAgent);
                    // A null or empty domain list returns null, so the caller gets no SharePoint
                    // tokens.
                    if (sharePointDomains == null || !sharePointDomains.Any())
                    {
                        return null;
                    }

                    var sharepointDomains = new List<string>();
                    foreach (var domain in sharePointDomains)
                    {
                        sharepointDomains.Add($"https://{domain}.{_azureEnvironment.SharePointDomain}/Sites.Read.All");
                        sharepointDomains.Add($"https://{domain}-my.{_azureEnvironment.SharePointDomain}/Sites.Read.All");
                    }

                    var clientApp = await msalAppServiceWam.GetMsalAppAsync();
                    foreach (var sharepointDomain in sharepointDomains)
                    {
                        _log.WriteDebug("Getting token for domain " + sharepointDomain);
                        var sharePointScope = new List<string> { sharepointDomain };
                        try
                        {
                            var spoResult = await _msalAuthWam.AuthenticateSilent(clientApp, _authPolicy.DisableIWA, sharePointScope);
                            var uri = new Uri(sharepointDomain);
                            // Standard https URIs use the default port 443, so the host is stored
                            // without a port, for example "abc.example.net"; only a non-default
                            // port is appended.
                            var host = uri.IsDefaultPort ? uri.Host : $"{uri.Host}:{uri.Port}";
                            sharepointTokens.Add(new SharePointAuthenticationData(uri.Scheme, host, spoResult.AccessToken, spoResult.ExpiresOn));
                        }
                        catch (Exception e)
                        {
                            _log.WriteError($"Could not get sharepoint token for {sharepointDomain}: {e.Message}");
                        }
                    }
                    
                }
            }
            catch (Exception e)
            {
                _log.WriteWarning($"There is a problem with getting the sharepoint token: {e}");
                throw;
            }
            return sharepointTokens;
        }

        /// <summary>
        /// Reads the tenant's verified domains from Graph and keeps the first label of each usable
        /// one. Null is returned on an HTTP failure, an error status, an empty organization list or
        /// a parse error, and GetSharePointTokens treats a null list the same way as an empty one.
        /// </summary>
        private async Task<List<string>> GetSharePointDomain(HttpClient client, string graphAccessToken, string userAgent)
        {
            string? json = null;
            var graphUrl = $"{_azureEnvironment.GraphUrl}/v1.0/organization?$select=verifiedDomains";
            // The bearer token goes on the client's default headers, so it applies to the GET
            // below.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", graphAccessToken);
            client.DefaultRequestHeaders.Add("User-Agent", userAgent);
            HttpResponseMessage response;
            try
            {
                response = await client.GetAsync(graphUrl);
                json = await response.Content.ReadAsStringAsync();
                // Cleared only after the response body has been read; if GetAsync throws, this
                // line is skipped.
                client.DefaultRequestHeaders.Authorization = null;
                if (!response.IsSuccessStatusCode)
                {
                    _log.WriteWarning($"Could not get organization from ms graph: {response.StatusCode} {json}");
                    return null;
                }
            }
            catch (Exception e)
            {
               _log.WriteWarning($"Could not get organization from ms graph: {e}");
               return null;
            }

            var sharepointDomains = new List<string>();
            try
            {
                var orgResult = JsonConvert.DeserializeObject<OrganizationResponse>(json);
                if (orgResult?.Value?.Any()==false)
                {
                    _log.WriteError("There are no domains returned for the M365 tenancy");
                    return null;
                }

                // Keeps verified domains of type Managed, compared case-insensitively, whose names
                // have exactly two dots. For example, "abc.example.net" passes, while
                // "a.b.example.net" has three dots and is dropped.
                var managedDomains = orgResult.Value.SelectMany(x => x.VerifiedDomains)
                    .Where(x => x.Type.Equals("Managed", StringComparison.OrdinalIgnoreCase))
                    .Where(x => x.Name.Count(c => c == '.') == 2)
                    .Select(x => x.Name).ToList();

                if (managedDomains == null)
                {
                    _log.WriteError("There are no managed domains returned that are usable to decide the sharepoint environment.");
                    return null;
                }

                foreach (var managedDomain in managedDomains)
                {
                    // A substring test rather than a suffix test. With DefaultDomainName
                    // "example.net", "abc.example.net" is kept and "abc.example.org" is ignored.
                    if (!managedDomain.Contains($".{_azureEnvironment.DefaultDomainName}"))
                    {
                        _log.WriteTrace($"Managed sharepoint domain {managedDomain} is ignored");
                        continue;
                    }

                    // Takes the text before the first dot, so "abc.example.net" yields "abc",
                    // which GetSharePointTokens then expands into its two site URLs.
                    var domain = managedDomain.Substring(0, managedDomain.IndexOf('.'));
                    _log.WriteDebug($"Valid sharepoint domain {domain} has been found from {managedDomain}");
                    sharepointDomains.Add(domain);
                }
            }
            catch (Exception e)
            {
                _log?.WriteWarning($"Unable to get the sharepoint domain from Microsoft 365 {e}");
                return null;
            }

            return sharepointDomains;
        }
    }
}
