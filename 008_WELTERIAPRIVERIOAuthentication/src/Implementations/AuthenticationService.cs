using System.Security.Cryptography;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using System.Diagnostics.CodeAnalysis;
using WELTERIA.PRIVERIO.Authentication.Interfaces;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using IDiscoveryService = WELTERIA.PRIVERIO.Authentication.Interfaces.IDiscoveryService;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WELTERIA.PRIVERIO.Authentication.Implementations;

[SuppressMessage("Design", "CA1031:Do not catch general exception types")]
public class AuthenticationService : IAuthenticationService
{
    private readonly string _clientId;
    private string _version;

    private readonly AuthPolicySettings _authPolicy;
    private readonly IDiscoveryService _discoveryService;
    private readonly ILog _log;
    private readonly IMsalAuth _msalAuth;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IProxyWrapper _proxyWrapper;

    private AzureEnvironment _azureEnvironment;


    /// <summary>
    ///     Initialize MSAL for each of this application's async tasks:
    ///     initialize MSAL before making a call to any other MSAL method
    ///     and sets the default values for the authentication classes to use
    /// </summary>
    private readonly MsalApplicationService _msalService;

    private readonly AuthDataCacheStore _authDataCacheStore;

    /// <summary>
    ///     Before using the Authenticator class we need to initialize _azureEnvironment using Initialize
    /// </summary>
    /// <param name="authPolicy"> The values for the policy </param>
    /// <param name="discoveryService"> Service capable of logging in and determining our username</param>
    /// <param name="log">The initialized logging object</param>
    /// <param name="msalAuth">Msal Helper for Auth Flows</param>
    /// <param name="authConstants">A set of constants for the authentication service to use</param>
    ///<param name="registryKeyHelper">The registry key helper</param>
    /// /// <param name="proxyWrapper">The proxy wrapper</param>
    public AuthenticationService(
        AuthPolicySettings authPolicy,
        IDiscoveryService discoveryService,
        ILog log,
        IMsalAuth msalAuth,
        IAuthConstants authConstants,
        IRegistryKeyHelper registryKeyHelper,
        IProxyWrapper proxyWrapper)
    {
        _authPolicy = authPolicy;
        _discoveryService = discoveryService;
        _log = log;
        _msalAuth = msalAuth;
        _registryKeyHelper = registryKeyHelper;
        // Without a configured application id a zero GUID is used as the client id.
        _clientId = authPolicy.AzureApplicationId?.ToString() ?? "00000000-0000-0000-0000-000000000000";
        _version = "0.0.0.0";
        _msalService = new MsalApplicationService(_clientId, authConstants.AuthCachePath, log, proxyWrapper);
        _proxyWrapper = proxyWrapper;
        _authDataCacheStore = new AuthDataCacheStore(registryKeyHelper, log);
    }

    /// <summary>
    ///     Initializes the authentication
    /// </summary>
    /// <param name="azureEnvironmentName">The Azure Environment Name can be either global, gcc, gcc-high, dod or china</param>
    /// <param name="version">The version of the application</param>
    public void Initialize(string azureEnvironmentName, string version)
    {
        // Must run before authentication, since the environment supplies the SharePoint, Graph and
        // default domain names used in the token lookups.
        _azureEnvironment = new AzureEnvironment(azureEnvironmentName);
        _msalAuth.SetAzureEnvironment(_azureEnvironment);
        _version = version;
    }

    /// <summary>
    ///     Overrides the default Auth data caching location, should only be used for testing
    /// </summary>
    /// <param name="path">The path to be used for the cache</param>
    public void SetAuthDataCachePath(string path)
    {
        _authDataCacheStore.SetCachePath(path);
    }

    /// <summary>
    ///     this method is used for the repair tool as we don't get the username with the auth request managed object
    ///     Allows the username to be set so that you do not have to rediscover the user this is useful when you have saved
    ///     the username yourself in a seperate location or server like in the WELTERIAClient
    /// </summary>
    /// <param name="username">the username identity to be used</param>
    /// <returns>A promise with no output, this returns when the username is saved by the discovery service</returns>
    public async Task SetUsername(string username)
    {
        await _discoveryService.SetUsername(username, true);
    }

    /// <summary>
    ///     Checks whether the user can be authenticated on the machine without prompting graphically only return the
    ///     auhentication data if the session cache has an un-expired MSAL token for the application making the request
    /// </summary>
    /// <param name="applicationId">The Application ID to authenticate to</param>
    /// <param name="tenancyId">The Tenancy ID for the application to authenticate to</param>
    /// <returns>An optional Authentication Data type it returns no value if authentication is unsuccessful</returns>
    public async Task<AuthenticationData?> AuthenticateSilent(Guid applicationId, Guid tenancyId)
    {
        return await Authenticate(true, applicationId, tenancyId);
    }

    /// <summary>
    ///     Prompt for a graphical to authenticate the user, once complete it returns the
    ///     session sharepoint credentials as well as the MSAL token for the applciation making
    ///     the request
    /// </summary>
    /// <param name="applicationId">The Application ID to authenticate to</param>
    /// <param name="tenancyId">The Tenancy ID for the application to authenticate to</param>
    /// <returns>An Authentication Data type it returns no value if authentication is unsuccessful</returns>
    public async Task<AuthenticationData?> AuthenticateInteractive(Guid applicationId, Guid tenancyId)
    {
        return await Authenticate(false, applicationId, tenancyId);
    }

    public async Task Logout()
    {
        try
        {
            var clientApp = await _msalService.GetMsalAppAsync();
            if (clientApp != null)
            {
                var accounts = await clientApp.GetAccountsAsync();
                if (accounts != null)
                {
                    // The account removed is matched on the discovered username; a Skip discovery
                    // leaves MSAL accounts untouched while still clearing the stored username and
                    // cache.
                    var currentUser = await _discoveryService.DiscoverUser();
                    if (currentUser is not null &&
                        currentUser.DiscoveryType != DiscoveryType.Skip)
                    {
                        var account = accounts.Where(a => a.Username == currentUser.Username).FirstOrDefault();
                        if (account != null)
                        {
                            await clientApp.RemoveAsync(account);
                        }
                    }
                }
            }

            await _discoveryService.ClearUsername();
            _authDataCacheStore.TryDelete();
        }
        catch (Exception ex)
        {
            // Sign-out failures are logged only, so callers cannot tell whether the username and
            // cached data were cleared.
            _log.WriteWarning($"Unable to log out because {ex}");
        }
    }

    /// <summary>
    ///     Combined silent and interactive run to execute the msal authentication client and then sharepoint v1 if it has been
    ///     able to return an msal token
    /// </summary>
    /// <param name="silent">Whether or not to authenticate silently</param>
    /// <param name="applicationId">The Application ID to authenticate to</param>
    /// <param name="tenancyId">The Tenancy ID for the application to authenticate to</param>
    /// <param name="retryAttempts">The number of times the authentication has been attempted and there was a socket error</param>
    /// <returns>An authentication data object with both the graph token and sharepoint tokens to be passed to the installer</returns>
    private async Task<AuthenticationData?> Authenticate(bool silent, Guid applicationId, Guid tenancyId,
        int retryAttempts = 0)
    {
        var authDetails = await _discoveryService.DiscoverUser();
        // A ManualSignOut discovery means the user signed out, so neither silent nor interactive
        // auth runs until a username is set again.
        if (authDetails?.Username == null || authDetails.DiscoveryType == DiscoveryType.ManualSignOut)
        {
            _log.WriteInfo("Unable to detect the user, requires manual entry");
            return null;
        }

        _log.WriteInfo($"Auth has username: {authDetails.Username}");
        // The MSAL application is set up for the current environment on every attempt, so
        // Initialize must have been called before any authentication.
        _msalService.Initialize(_azureEnvironment);

        var client = await _msalService.GetMsalAppAsync();
        AuthenticationResult? authResult = null;
        try
        {
            authResult = await PerformAuthentication(silent, authDetails, client);
        }
        catch (WebView2RuntimeNotFoundException)
        {
            _log.WriteWarning("WebView2 runtime is not installled.");
            return null;
        }
        catch (WebViewVersionTooLowException)
        {
            _log.WriteWarning("WebView2 runtime is lower than the support version.");
            return null;
        }
        catch (AuthenticationPossibleConsentException)
        {
            _log.WriteWarning(
                "The consent flow was performed by a different user than who started the authentication, restarting authentication");
            // Rethrown rather than returning null so the caller can restart authentication for the
            // right user.
            throw;
        }
        catch (System.Net.Sockets.SocketException)
        {
            _log.WriteWarning(
                "We are recovering from a socket error, most likely proxy changing or network state. Attemping refresh of client");
            // The client is recreated so a changed proxy or network state is picked up before any
            // retry.
            await _msalService.RecreateClientAsync();
            // Retry if we are silently authenticating, we have not retried before and there is no resolution to the socket issue otherwise
            if (silent && retryAttempts == 0)
            {
                return await Authenticate(silent, applicationId, tenancyId, retryAttempts + 1);
            }
        }

        // A missing token cache is treated as failure because the SharePoint lookup reads the
        // refresh token from it.
        if (authResult == null || _msalService.GetUserTokenCache() == null)
        {
            _log?.WriteInfo("Unable to perform authentication");
            return null;
        }

        _log.WriteDebug($"Saving {authDetails.Username} to the DB Cache");

        // The identity returned by MSAL is stored as the known user, which may differ from the
        // discovered username.
        await _discoveryService.SetIdentity(authResult.UniqueId, authResult.Account.Username, false);
        AuthenticationData authenticationData;
        try
        {
            var userAgentString = $"ISV|TelmeMex|{_clientId}/{_version}";

            authenticationData = new AuthenticationData
            {
                Username = authResult.Account.Username,
                GraphUserId = authResult.UniqueId,
                GraphTenancyId = authResult.TenantId,
                ApplicationId = applicationId,
                TenancyId = tenancyId,
                GraphToken = authResult.AccessToken,
                GraphIdToken = authResult.IdToken,
                GraphExpiryTime = authResult.ExpiresOn,
                UserAgentHeader = userAgentString,
                SPOAuthentications = await GetSharePointTokens(authResult.Account,
                    authResult.AccessToken,
                    authResult.AuthenticationResultMetadata.TokenEndpoint, userAgentString)
            };
        }
        catch
        {
            return null;
        }

        // Only complete results, with Graph and SharePoint tokens, reach the cache.
        _authDataCacheStore.TryWrite(authenticationData);

        return authenticationData;
    }

    private async Task<AuthenticationResult?> PerformAuthentication(bool silent, AuthDetails authDetails,
        IPublicClientApplication clientApp)
    {
        return silent ? await _msalAuth.AuthenticateSilent(clientApp, authDetails, _authPolicy.DisableIWA) :
            await _msalAuth.AuthenticateInteractive(clientApp, authDetails);
    }

    private async Task<List<SharePointAuthenticationData>?> GetSharePointTokens(IAccount account,
        string graphAccessToken, string tokenEndpoint, string userAgent)
    {
        List<SharePointAuthenticationData> spoTokens = new();
        try
        {
            var cacheContents = _msalService.GetUserTokenCache();
            if (cacheContents == null)
            {
                _log.WriteError("The user token cache is null");
                return null;
            }

            // Reads the cloud host from the first AppMetadata entry of the serialized MSAL cache;
            // an empty AppMetadata section makes First() throw, which surfaces through the catch
            // below as a failed SharePoint lookup.
            var cloud = cacheContents["AppMetadata"]!.Children().ToList().Children().First()["environment"]!
                .ToString();
            // Rebuilds the cache key MSAL uses for this account's refresh token: home account id,
            // cloud host, the literal "refreshtoken", the client id, then an empty family id and
            // empty realm, hence the trailing "--". Any difference from the cache's key format
            // makes the lookup below fail.
            var refreshToken =
                $"{account.HomeAccountId.Identifier}-{cloud}-refreshtoken-{_clientId}--";
            // A missing key throws here rather than returning null, so a cache without this
            // account's refresh token aborts the whole SharePoint token fetch.
            var refreshTokenSecret = cacheContents["RefreshToken"]![refreshToken]!["secret"]!.ToString();
            _log.WriteDebug("Retrieving sharepoint tokens using the MSAL token");

            var proxyAwareHttpClientFactory =
                new ProxyAwareHttpClientFactory(_log, _proxyWrapper);
            using var client = proxyAwareHttpClientFactory.GetHttpClient();
            // Attempt to find the sharepoint domain using graph first
            var domains = await GetSharePointDomain(client, graphAccessToken, userAgent);

            // An empty domain list ends the fetch with null, but a null list (Graph call failed)
            // is not caught here and fails in the loop below, which the catch turns into a
            // rethrow.
            if (domains != null && !domains.Any())
            {
                return null;
            }

            var sharePointUrls = new List<string>();
            foreach (var domain in domains!)
            {
                // Each tenant prefix yields two scopes, the root site and the "-my" personal site.
                // For example prefix "contoso" with domain "sharepoint.com" gives
                // contoso.sharepoint.com and contoso-my.sharepoint.com.
                sharePointUrls.Add($"https://{domain}.{_azureEnvironment.SharePointDomain}/Sites.Read.All");
                sharePointUrls.Add($"https://{domain}-my.{_azureEnvironment.SharePointDomain}/Sites.Read.All");
            }

            foreach (var defaultSPO in sharePointUrls)
            {
                _log.WriteDebug($"Getting token for domain {defaultSPO}");

                // Redeems the same refresh token once per SharePoint scope, so every site gets its
                // own access token without a further prompt.
                var data = new Dictionary<string, string>
                {
                    { "grant_type", "refresh_token" },
                    { "client_id", _clientId },
                    { "scope", defaultSPO },
                    { "refresh_token", refreshTokenSecret }
                };

                _log.WriteTrace($"The token endpoint is: {tokenEndpoint}");
                HttpResponseMessage tokenResponse =
                    await client.PostAsync(tokenEndpoint, new FormUrlEncodedContent(data));
                string tokenResponseData = await tokenResponse.Content.ReadAsStringAsync();
                if (tokenResponse.IsSuccessStatusCode)
                {
                    // expires_in is seconds from now, so the expiry is taken against the local UTC
                    // clock when the response arrives. For example 3599 gives roughly one hour
                    // ahead.
                    if (double.TryParse(JObject.Parse(tokenResponseData)["expires_in"]!.ToString(), out var expiresIn))
                    {
                        var expiresOn = DateTime.UtcNow.AddSeconds(expiresIn);
                        var defaultSPOUri = new Uri(defaultSPO);
                        // The host keeps a port suffix only when the URL names a non-default one,
                        // so https URLs on 443 store just the host name.
                        var spoHost = defaultSPOUri.IsDefaultPort
                            ? defaultSPOUri.Host
                            : $"{defaultSPOUri.Host}:{defaultSPOUri.Port}";

                        spoTokens.Add(new SharePointAuthenticationData(defaultSPOUri.Scheme,
                            spoHost,
                            JObject.Parse(tokenResponseData)["access_token"]!.ToString(),
                            expiresOn));
                    }
                    else
                    {
                        _log.WriteError(
                            $"Could not get sharepoint expiry time for {defaultSPO} to expire in {expiresIn} ");
                        // One site failing to return a usable token fails the whole list; partial
                        // results are never returned.
                        throw new Exception("No expiry time on the SPO Token");
                    }
                }
                else
                {
                    _log.WriteError(
                        $"Could not get sharepoint token for {defaultSPO}: {tokenResponse.StatusCode} {tokenResponseData}");
                    throw new Exception($"{tokenResponse.StatusCode}");
                }
            }
        }
        catch (Exception ex)
        {
            _log.WriteWarning($"There is a problem with getting the sharepoint token: {ex}");
            // Rethrown so the caller's catch around building AuthenticationData returns null
            // instead of caching data without SharePoint tokens.
            throw;
        }

        return spoTokens;
    }

    private async Task<List<string>?> GetSharePointDomain(HttpClient client, string graphAccessToken, string userAgent)
    {
        HttpResponseMessage? response = null;
        try
        {
            var organizationUrl = $"{_azureEnvironment.GraphUrl}/v1.0/organization?$select=verifiedDomains";
            client.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", graphAccessToken);
            // Add appends rather than replaces, so each call on the same client adds another
            // User-Agent value; the client here is created fresh per fetch.
            client.DefaultRequestHeaders.Add("User-Agent", userAgent);

            response = await client.GetAsync(organizationUrl);
            var responseText = await response.Content.ReadAsStringAsync();
            // The bearer token is cleared straight after the Graph call so it is not sent with the
            // later token endpoint posts on the same client.
            client.DefaultRequestHeaders.Authorization = null;

            if (!response.IsSuccessStatusCode)
            {
                _log.WriteWarning($"Could not get organization from ms graph: {response.StatusCode} {responseText}");
                return null;
            }

            response = null;
            var domains = new List<string>();

            try
            {
                var content = JsonConvert.DeserializeObject<OrganizationResponse>(responseText);
                // Only an empty list is caught here; a null content or Value continues to the
                // dereference below and is caught as an exception.
                if (content?.Value?.Any() == false)
                {
                    _log.WriteError("There are no domains returned for the M365 tenancy");
                    return null;
                }

                // Keeps only managed domains with exactly two dots, such as
                // tenant.onmicrosoft.com, which excludes the bare custom domains and deeper
                // subdomains.
                var foundDomains = content!.Value
                    .SelectMany(x => x.VerifiedDomains)
                    .Where(x => x.Type.Equals("Managed", StringComparison.OrdinalIgnoreCase) &&
                                x.Name.Count(c => c == '.') == 2)
                    .Select(x => x.Name)
                    .ToList();

                if (foundDomains == null)
                {
                    _log.WriteError(
                        "There are no managed domains returned that are usable to decide the sharepoint environment.");

                    return null;
                }

                foreach (var domain in foundDomains)
                {
                    // The domains are our custom domain name (e.g. tenant.onmicrosoft.com) so we want to extract the "tenant"
                    if (!domain.Contains($".{_azureEnvironment.DefaultDomainName}"))
                    {
                        _log.WriteTrace($"Managed sharepoint domain {domain} is ignored");
                        continue;
                    }

                    var sharepointDomain = domain[..domain.IndexOf('.')];
                    _log.WriteDebug($"Valid sharepoint domain {sharepointDomain} has been found from {domain}");
                    domains.Add(sharepointDomain);
                }
            }
            catch (Exception ex)
            {
                _log?.WriteWarning($"Unable to get the sharepoint domain from Microsoft 365 {ex}");
                return null;
            }

            return domains;
        }
        catch (Exception ex)
        {
            _log.WriteWarning($"Could not get organization from ms graph: {ex}");
        }

        return null;
    }
}
