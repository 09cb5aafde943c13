/*
 * Gets MSAL tokens for a user. AuthenticateSilent tries three flows in order: a forced silent
 * refresh from the token cache, a username-and-password grant, and Integrated Windows
 * Authentication. AuthenticateInteractive is a separate entry point that signs in through a
 * WebView2-based custom web UI. Each non-interactive flow returns null on an ordinary failure so
 * the next one can run, but a socket failure inside any flow is rethrown as a SocketException. A
 * one-slot semaphore lets only one silent chain run at a time. The browser mode is detected again
 * before every interactive sign-in. ProxyAwareHttpClientFactory gives MSAL an HttpClient whose
 * handlers send requests through the discovered proxy.
 */
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using WELTERIA.PRIVERIO.Authentication.Models;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;
using WELTERIA.PRIVERIO.Authentication.WebView;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.Authentication.Interfaces;
using Welteria.ProxyDiscovery;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using Microsoft.Web.WebView2.Core;

namespace WELTERIA.PRIVERIO.Authentication.Implementations
{
    public class MsalAuth : IMsalAuth
    {
        private readonly ILog _log;
        private readonly IAuthConstants _authConstants;
        private readonly string _browserTitle;
        private readonly MsalAccountHelper _msalAccountHelper;
        private readonly IProxyWrapper _proxyWrapper;
        /// <summary>
        /// Set by BrowserInit and replaced together with _browserMode. AuthenticateMsalInteractive
        /// attaches it only when it is not null.
        /// </summary>
        private ICustomWebUi _customWebUi;
        /// <summary>
        /// Has one slot, so only one AuthenticateSilent chain runs at a time, and a second caller
        /// waits for it to finish.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new(1, 1);
        /// <summary>
        /// Nullable, so the first BrowserInit always sees a change and builds the web UI.
        /// </summary>
        private BrowserMode? _browserMode;
        /// <summary>
        /// A folder named WebView under the application base directory. If it exists,
        /// GetBrowserMode chooses the fixed runtime over any installed one.
        /// </summary>
        private string _webView2FixedPath = $"{AppDomain.CurrentDomain.BaseDirectory}WebView";
        private AzureEnvironment _azureEnvironment;

        public MsalAuth(ILog log, IAuthConstants authConstants, string browserTitle, IProxyWrapper proxyWrapper)
        {
            _log = log;
            _authConstants = authConstants;
            _browserTitle = browserTitle;
            _msalAccountHelper = new MsalAccountHelper(log);
            _proxyWrapper = proxyWrapper;
        }

        public void SetAzureEnvironment(AzureEnvironment environment)
        {
            _azureEnvironment = environment;
            _log.WriteDebug($"Azure Datacentre is {_azureEnvironment.Name} with SPOUrl: {_azureEnvironment.SharePointDomain} and default domain {_azureEnvironment.DefaultDomainName}");
        }

        private void BrowserInit()
        {
            // Detection runs on every interactive call, so a WebView2 install or update between
            // sign-ins is picked up on the next one.
            var currentBrowserMode = GetBrowserMode(this._authConstants.MinWebViewVersion);

            // A new WebView2WebUi is built only when the mode differs from the previous one, so
            // repeated sign-ins in the same mode reuse one UI object.
            if (_browserMode != currentBrowserMode)
            {
                _browserMode = currentBrowserMode;
                _customWebUi = new WebView2WebUi(this._authConstants.AssemblyName,
                                                 currentBrowserMode,
                                                 _browserTitle,
                                                 _webView2FixedPath,
                                                 _proxyWrapper);
            }
        }

        public async Task<AuthenticationResult> AuthenticateInteractive(IPublicClientApplication clientApp, AuthDetails authDetails)
        {
            // Unlike AuthenticateSilent, this path does not take the semaphore.
            BrowserInit();
            return await AuthenticateMsalInteractive(clientApp, authDetails);
        }

        public async Task<AuthenticationResult> AuthenticateMsalSilent(IPublicClientApplication clientApp, AuthDetails authDetails)
        {
            _log.WriteDebug("We are attempting silent authentication");
            try
            {
                // Looks for a cached account that matches the username, so the refresh can be tied
                // to that account object rather than just a name.
                var account =
                    await _msalAccountHelper.GetAccountByUsernameAsync(clientApp, authDetails.Username);

                if (account != null)
                {
                    // WithForceRefresh(true) skips any cached access token and asks the identity
                    // provider for a new one.
                    return await clientApp
                                 .AcquireTokenSilent(ConstantsHelper.Scopes(), account)
                                 .WithForceRefresh(true)
                                 .ExecuteAsync();
                }

                // When no cached account matches, the username overload is used instead. If MSAL
                // can't resolve it, the MsalUiRequiredException is caught below.
                return await clientApp
                             .AcquireTokenSilent(ConstantsHelper.Scopes(), authDetails.Username)
                             .WithForceRefresh(true)
                             .ExecuteAsync();
            }
            catch (MsalUiRequiredException msalServiceException)
            {
                // Missing consent is logged at warning level and every other UI-required
                // classification at debug level. Either way the method returns null.
                if (msalServiceException.Classification == UiRequiredExceptionClassification.ConsentRequired)
                {
                    _log.WriteWarning("The application has not been consented to, detected on the silent flow");
                }
                else
                {
                    _log.WriteDebug($"Unable to perform silent authentication as requires UI with classification {msalServiceException.Classification}: {msalServiceException.ErrorCode}. {msalServiceException.Message}");
                }
            }
            catch (MsalException ex)
            {
                _log.WriteDebug("Unable to perform silent authentication: " + ex.ErrorCode + ". " + ex.Message);
            }
            catch (Exception ex)
            {
                // A network failure escapes as a SocketException instead of being logged, so the
                // caller sees a connection problem rather than a null that would move the chain on
                // to the next flow.
                ReThrowIfSocketException(ex);

                _log.WriteWarning($"There was a problem with silent authentication: {ex}");
            }

            return null;
        }

        public async Task<AuthenticationResult> AuthenticateSilent(IPublicClientApplication clientApp, AuthDetails authDetails, bool disableIWA)
        {
            // If another chain still holds the slot after 120 seconds, this call gives up with
            // null and runs no flow.
            if (!await _semaphore.WaitAsync(TimeSpan.FromSeconds(120)))
            {
                _log.WriteWarning("Timeout occurred whilst performing authentication");
                return null;
            }

            try
            {
                // Each flow returns null on an ordinary failure, and ??= runs the next flow only
                // while there is still no result. For example, a successful silent refresh skips
                // both the password and IWA flows.
                var authResult = await AuthenticateMsalSilent(clientApp, authDetails);
                authResult ??= await AuthenticateMsalPassword(clientApp, authDetails);
                authResult ??= await AuthenticateMsalIwa(clientApp, authDetails, disableIWA);

                return authResult;
            }
            finally
            {
                // Released in finally, so an exception such as a rethrown SocketException can't
                // leave the slot taken and make later callers wait the full 120 seconds.
                _semaphore?.Release();
            }
        }

        private async Task<AuthenticationResult> AuthenticateMsalPassword(IPublicClientApplication clientApp, AuthDetails authDetails)
        {
            try
            {
                // The password grant runs only for AutoAuth discovery with a non-empty password.
                // Otherwise the try block ends without a return and the method yields null.
                if (authDetails.DiscoveryType == DiscoveryType.AutoAuth && !string.IsNullOrEmpty(authDetails.Password))
                {
                    _log.WriteDebug("We are attempting password based authentication");

                    // Convert password to SecureString to avoid further action on sensitive data
                    var securePassword = new SecureString();
                    foreach (var character in authDetails.Password)
                    {
                        securePassword.AppendChar(character);
                    }

                    return await clientApp
                                 .AcquireTokenByUsernamePassword(ConstantsHelper.Scopes(), authDetails.Username, securePassword)
                                 .ExecuteAsync();
                }
            }
            catch (MsalUiRequiredException msalServiceException)
            {
                if (msalServiceException.Classification == UiRequiredExceptionClassification.ConsentRequired)
                {
                    _log.WriteWarning("The application has not been consented to, detected on the password flow");
                }
                else
                {
                    _log.WriteDebug($"Unable to perform password authentication as requires UI with classification {msalServiceException.Classification}: {msalServiceException.ErrorCode}. {msalServiceException.Message}");
                }
            }
            catch (MsalException msalServiceException)
            {
                _log.WriteDebug("Unable to perform password authentication: " + msalServiceException.ErrorCode + ". " + msalServiceException.Message);
            }
            catch (Exception ex)
            {
                ReThrowIfSocketException(ex);

                _log.WriteWarning($"Unable to perform password authentication: {ex}");
            }

            return null;
        }

        private async Task<AuthenticationResult> AuthenticateMsalIwa(IPublicClientApplication clientApp, AuthDetails authDetails, bool disableIWA)
        {
            try
            {
                // With disableIWA set, null is returned before any MSAL call, so
                // AuthenticateSilent ends its chain with null.
                if (disableIWA)
                {
                    _log.WriteDebug("Skipping IWA auth due to config");

                    return null;
                }

                _log.WriteDebug("We are attempting IWA based authentication");

                // The username tells MSAL which account the Windows-authenticated token is for.
                return await clientApp
                             .AcquireTokenByIntegratedWindowsAuth(ConstantsHelper.Scopes())
                             .WithUsername(authDetails.Username)
                             .ExecuteAsync();
            }
            catch (MsalUiRequiredException msalServiceException)
            {
                if (msalServiceException.Classification == UiRequiredExceptionClassification.ConsentRequired)
                {
                    _log.WriteWarning("The application has not been consented to, detected on the IWA flow");
                }
                else
                {
                    _log.WriteDebug($"Unable to perform IWA authentication as requires UI with classification {msalServiceException.Classification}: {msalServiceException.ErrorCode}. {msalServiceException.Message}");
                }
            }
            catch (MsalException msalServiceException)
            {
                _log.WriteDebug("Unable to perform IWA authentication: " + msalServiceException.ErrorCode + ". " + msalServiceException.Message);
            }
            catch (Exception msalServiceException)
            {
                ReThrowIfSocketException(msalServiceException);

                _log.WriteWarning($"There was a problem with IWA authentication: {msalServiceException}");
            }

            return null;
        }

        private async Task<AuthenticationResult> AuthenticateMsalInteractive(IPublicClientApplication clientApp, AuthDetails authDetails)
        {
            // The username is the login hint and Prompt.NoPrompt is set. The extra query parameter
            // is added to the authorization request as it stands.
            var authenticationBuilder = clientApp.AcquireTokenInteractive(ConstantsHelper.Scopes())
                                                 .WithLoginHint(authDetails.Username)
                                                 .WithPrompt(Prompt.NoPrompt)
                                                 .WithExtraQueryParameters("hsu=1");

            // Without a custom UI, MSAL uses its own default web UI.
            if (_customWebUi != null)
            {
                authenticationBuilder.WithCustomWebUi(_customWebUi);
            }

            try
            {
                _log.WriteDebug("Performing interactive authentication");

                var authenticationResult = await authenticationBuilder.ExecuteAsync();
                // A result for a different account than the one requested is not returned; it
                // raises AuthenticationPossibleConsentException instead. The comparison ignores
                // case, so USER and user count as the same.
                if (authenticationResult != null && !authDetails.Username.Equals(authenticationResult.Account.Username, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new AuthenticationPossibleConsentException();
                }

                return authenticationResult;
            }
            catch (WebView2RuntimeNotFoundException)
            {
                throw;
            }
            catch (WebViewVersionTooLowException)
            {
                throw;
            }
            catch (AuthenticationPossibleConsentException)
            {
                throw;
            }
            catch (MsalException msalServiceException)
            {
                _log.WriteError("There is a problem with interactive authentication: " + msalServiceException.ErrorCode + ". " + msalServiceException.Message);
            }
            catch (Exception ex)
            {
                ReThrowIfSocketException(ex);

                _log.WriteError($"There was a problem with interactive authentication: {ex}");
            }

            return null;
        }

        private static void ReThrowIfSocketException(Exception ex)
        {
            // Only the immediate inner exception is checked. A SocketException thrown directly, or
            // nested deeper, does not match and is logged by the caller like any other error.
            if (ex?.InnerException is SocketException)
            {
                throw new SocketException();
            }
        }

        private BrowserMode GetBrowserMode(Version minWebViewVersion)
        {
            try
            {
                // A fixed-runtime folder takes precedence over an installed runtime, and its
                // version is not checked.
                if (System.IO.Directory.Exists(_webView2FixedPath))
                {
                    _log.WriteInfo("Fixed version of the WebView2 is being used " + _webView2FixedPath);
                    return BrowserMode.WebView2Fixed;
                }

                var webView2VersionInfo = CoreWebView2Environment.GetAvailableBrowserVersionString();

                // An empty version string means no installed runtime was found, so the embedded
                // mode is used.
                if (string.IsNullOrEmpty(webView2VersionInfo))
                {
                    _log.WriteError("WebView2 is not installed");
                    return BrowserMode.Embedded;
                }
                
                // Example: with a minimum of 100.0, an installed 99.0.1150.30 compares lower and
                // gives WebView2BadVersion. A string that Version can't parse throws and falls to
                // the general catch, which gives Embedded.
                if (new Version(webView2VersionInfo) < minWebViewVersion)
                {
                    // https://learn.microsoft.com/en-gb/microsoft-edge/how-to/webview2-release-notes/100#1085210 - WebView was broken on 98/99
                    _log.WriteError($"WebView2 is installed, however it is a version that is too lower ({webView2VersionInfo}) for PRIVERIO to function correctly, you need at least {minWebViewVersion}");
                    return BrowserMode.WebView2BadVersion;
                }

                return BrowserMode.WebView2WithDeviceSSO;
            }
            catch (WebView2RuntimeNotFoundException wve)
            {
                _log.WriteWarning("Could not detect browser mode: " + wve.Message);
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"There was a problem with browser mode detection: {ex}");
            }

            // Any detection failure ends here with the same Embedded mode as a missing runtime.
            return BrowserMode.Embedded;
        }
    }
    /// <summary>
    /// MSAL calls GetHttpClient on this factory to get the client that carries its requests.
    /// </summary>
    public class ProxyAwareHttpClientFactory(ILog logger, IProxyWrapper proxyWrapper) : IMsalHttpClientFactory
    {
        private HttpClient _httpClient;

        private static readonly Uri ProxyCheckUrl = new Uri("https://proxycheck.example"); // the url that will be used to say what proxy has been configured for

        private readonly object _lock = new object();

        private void InitializeHttpClient()
        {
            // The lock keeps concurrent callers from building their clients over each other.
            lock (_lock)
            {
                // Refreshing first lets a proxy change since the last call take effect in the
                // client built now.
                if (proxyWrapper.TryRefreshProxy(ProxyCheckUrl))
                {
                    logger.WriteDebug("Proxy has changed");
                }

                // The looked-up proxy is only logged. The handler below is given the wrapper
                // itself as its proxy, so the proxy is resolved per request.
                var proxy = proxyWrapper.GetProxy(ProxyCheckUrl);

                logger.WriteDebug($"Proxy discover for {ProxyCheckUrl.AbsoluteUri} returned {proxy}");

                var httpClientHandler = new HttpClientHandler
                {
                    Proxy = proxyWrapper
                };

                // A request passes through ProxyHandler first, then reaches the HttpClientHandler
                // that sends it.
                var proxyHandler = new ProxyHandler(proxyWrapper) // ProxyHandler will renegotiate auth with any re-try
                {
                    InnerHandler = httpClientHandler
                };

                // The previous client is not disposed: MSAL may still be using it for a request, so
                // it is left to be collected once that request is done.
                _httpClient = new HttpClient(proxyHandler, disposeHandler: true);
                // MSAL requests made through this client time out after 90 seconds.
                _httpClient.Timeout = TimeSpan.FromSeconds(90);
            }
        }

        public HttpClient GetHttpClient()
        {
            // Every call builds a fresh client and handler chain, using the proxy as refreshed at
            // that moment.
            InitializeHttpClient();
            return _httpClient;
        }
    }
}
