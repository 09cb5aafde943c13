/*
 * Acquires MSAL tokens for the user that the discovery service reports. AuthenticateSilent tries
 * three flows in order: the token cache or broker, then username and password, then
 * Windows-integrated authentication. Each flow returns null rather than throwing, so the next one
 * gets its turn. AuthenticateInteractive is separate and checks that the account signed in matches
 * the discovered username. Broker errors from a WAM-enabled client escape as the two WAM
 * exceptions. In every flow, an exception whose inner exception is a SocketException escapes as a
 * new SocketException instead of turning into null.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Identity.Client;
using WELTERIA.PRIVERIO.Authentication.Enums;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{
    /// <summary>
    /// MSAL sign-in for the user the discovery service holds. Silent, password and
    /// Windows-integrated flows run in that order; interactive sign-in goes through the WAM broker
    /// when the client was built with it. A broker failure is raised as
    /// <see cref="WAMBrokerHiddenExcpetion"/> when the user saw nothing of it, and as
    /// <see cref="WAMBrokerVisibleExcpetion"/> when the broker had shown its window.
    /// </summary>
    public class MsalAuth : IMsalAuthWAM
    {
        private readonly ILog _log;
        private readonly IDiscoveryService _discoveryService;
        /// <summary>
        /// Used only for the embedded web view's window title on clients without WAM.
        /// </summary>
        private readonly string _browserTitle;
        /// <summary>
        /// Of these flags, only DisableWAM is checked, and only when the silent flow decides
        /// whether to fall back to the operating-system account.
        /// </summary>
        private readonly DisabledAuthFlows _disabledAuthFlows;
        private readonly MsalAccountHelper _msalAccountHelper;
        /// <summary>
        /// A single permit, so calls to AuthenticateSilent run their chain of flows one at a time;
        /// AuthenticateInteractive, and direct calls to AuthenticateMsalSilent, don't take it.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new(1, 1);
        /// <summary>
        /// Set by SetAzureEnvironment; in this class it is read only for that method's log line.
        /// </summary>
        private AzureEnvironment _azureEnvironment;

        public MsalAuth(ILog log, IDiscoveryService discoveryService, string browserTitle, DisabledAuthFlows disabledAuthFlows)
        {
            _log = log;
            _discoveryService = discoveryService;
            _browserTitle = browserTitle;
            _disabledAuthFlows = disabledAuthFlows;
            _msalAccountHelper = new MsalAccountHelper(log);
        }

        public void SetAzureEnvironment(AzureEnvironment azureEnvironment)
        {
            _azureEnvironment = azureEnvironment;
            // Name and the other properties are read straight away, so a null environment throws a
            // NullReferenceException here.
            _log.WriteDebug($"Azure Datacentre is {_azureEnvironment.Name} with SPOUrl: {_azureEnvironment.SharePointDomain} and default domain {_azureEnvironment.DefaultDomainName}");
        }

        public async Task<AuthenticationResult> AuthenticateSilent(ClientApp clientApp, bool disableIWA, List<string> scopes)
        {
            // Waits up to 120 seconds for a chain already running; on timeout no flow is tried and
            // null is returned, the same as a failed sign-in.
            if (!await _semaphore.WaitAsync(TimeSpan.FromSeconds(120)))
            {
                _log.WriteWarning("Timeout occurred whilst performing authentication");
                return null;
            }

            try
            {
                var authResult = await AuthenticateMsalSilent(clientApp, scopes);
                // Each ??= runs the next flow only on null. For example, the silent flow finds no
                // cached account, the password flow is skipped because the user wasn't
                // AutoAuth-discovered, and the IWA result is returned.
                authResult ??= await AuthenticateMsalPassword(clientApp, scopes);
                authResult ??= await AuthenticateMsalIwa(clientApp, disableIWA, scopes);

                return authResult;
            }
            finally
            {
                // Released in finally so a broker or socket exception thrown out of a flow doesn't
                // keep the permit; otherwise every later call would wait 120 seconds and get null.
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the cache (or the broker) cannot supply a token, so
        /// the caller can move on to the next flow.
        /// </summary>
        public async Task<AuthenticationResult> AuthenticateMsalSilent(ClientApp clientApp, List<string> scopes)
        {
            _log.WriteDebug("We are attempting silent authentication");
            var app = clientApp.PublicClientApplication;
            // Null when the discovery service has no current user; the helper then returns null
            // without reading MSAL's cache.
            var username = _discoveryService.CurrentUser?.Username;
            try
            {
                var account = await _msalAccountHelper.GetAccountByUsernameAsync(app, username);

                // Through the broker, the account signed in to Windows can be used when no other is
                // known.
                if (account == null && string.IsNullOrEmpty(username) && clientApp.WamEnabled &&
                    !_disabledAuthFlows.HasFlag(DisabledAuthFlows.DisableWAM))
                {
                    // Used only when no username is known at all; a known but uncached username
                    // goes through the login-hint call below instead.
                    account = PublicClientApplication.OperatingSystemAccount;
                }

                if (account != null)
                {
                    return await app.AcquireTokenSilent(scopes, account).ExecuteAsync();
                }

                if (!string.IsNullOrEmpty(username))
                {
                    // MSAL matches the username against its cached accounts; when it can't produce
                    // a token, the exception is handled by the catches below and the method
                    // returns null.
                    return await app.AcquireTokenSilent(scopes, username).ExecuteAsync();
                }

                _log.WriteDebug("No user is known, silent authentication skipped");
            }
            catch (MsalUiRequiredException msalServiceException)
            {
                // Missing consent is logged as a warning and other UI-required classifications at
                // debug level; both fall through to return null. Because this catch comes first, a
                // UI-required exception never reaches the broker catch below, whatever its code.
                if (msalServiceException.Classification == UiRequiredExceptionClassification.ConsentRequired)
                {
                    _log.WriteWarning("The application has not been consented to, detected on the silent flow");
                }
                else
                {
                    _log.WriteDebug($"Unable to perform silent authentication as requires UI with classification {msalServiceException.Classification}: {msalServiceException.ErrorCode}. {msalServiceException.Message}");
                }
            }
            catch (MsalException ex) when (clientApp.WamEnabled && IsBrokerFailure(ex))
            {
                _log.WriteWarning($"The WAM broker failed during silent authentication: {ex.ErrorCode}. {ex.Message}");
                // The silent flow shows nothing, so a broker failure is always the hidden kind;
                // throwing here leaves AuthenticateSilent before the password and IWA flows run.
                throw new WAMBrokerHiddenExcpetion(ex.Message, ex);
            }
            catch (MsalException ex)
            {
                // Any other MSAL error, from a client with or without WAM, just ends this flow
                // with null.
                _log.WriteDebug("Unable to perform silent authentication: " + ex.ErrorCode + ". " + ex.Message);
            }
            catch (Exception ex)
            {
                // Only a socket failure escapes; everything else is logged and gives null.
                ReThrowIfSocketException(ex);

                _log.WriteWarning($"There was a problem with silent authentication: {ex}");
            }

            return null;
        }

        public async Task<AuthenticationResult> AuthenticateInteractive(ClientApp clientApp, List<string> scopes)
        {
            var username = _discoveryService.CurrentUser?.Username;
            var authenticationBuilder = clientApp.PublicClientApplication.AcquireTokenInteractive(scopes);

            if (!string.IsNullOrEmpty(username))
            {
                // Pre-fills the sign-in page with the discovered user; without it the user may
                // pick any account.
                authenticationBuilder.WithLoginHint(username);
            }

            // WAM clients parent the broker dialog on whatever window is in the foreground; other
            // clients show MSAL's embedded web view.
            if (clientApp.WamEnabled)
            {
                // The broker needs a parent window for its dialog.
                authenticationBuilder.WithParentActivityOrWindow(GetForegroundWindow());
            }
            else
            {
                authenticationBuilder.WithEmbeddedWebViewOptions(new EmbeddedWebViewOptions { Title = _browserTitle });
            }

            try
            {
                _log.WriteDebug($"Performing interactive authentication (WAM: {clientApp.WamEnabled})");

                var authenticationResult = await authenticationBuilder.ExecuteAsync();
                // The username is compared ignoring case. For example, if the user was discovered
                // as a@x but signed in as b@x, the exception is thrown. With no discovered
                // username, any account is accepted.
                if (authenticationResult != null && !string.IsNullOrEmpty(username) &&
                    !username.Equals(authenticationResult.Account.Username, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new AuthenticationPossibleConsentException();
                }

                return authenticationResult;
            }
            catch (AuthenticationPossibleConsentException)
            {
                // Rethrown explicitly because the general Exception catch below would otherwise
                // log it and return null.
                throw;
            }
            catch (MsalException ex) when (clientApp.WamEnabled && IsBrokerFailure(ex))
            {
                // WamInteractiveError and WamPickerError become the visible exception; the other
                // four broker codes in IsBrokerFailure become the hidden one.
                _log.WriteWarning($"The WAM broker failed during interactive authentication: {ex.ErrorCode}. {ex.Message}");
                // Errors the broker reports from its own dialog have been seen by the user;
                // the others happened before anything was shown.
                if (ex.ErrorCode == MsalError.WamInteractiveError || ex.ErrorCode == MsalError.WamPickerError)
                {
                    throw new WAMBrokerVisibleExcpetion(ex.Message, ex);
                }

                throw new WAMBrokerHiddenExcpetion(ex.Message, ex);
            }
            catch (MsalException msalServiceException)
            {
                // Non-broker MSAL errors are logged at error level and give null, so callers can't
                // tell them apart from other failures.
                _log.WriteError("There is a problem with interactive authentication: " + msalServiceException.ErrorCode + ". " + msalServiceException.Message);
            }
            catch (Exception ex)
            {
                ReThrowIfSocketException(ex);

                _log.WriteError($"There was a problem with interactive authentication: {ex}");
            }

            return null;
        }

        private async Task<AuthenticationResult> AuthenticateMsalPassword(ClientApp clientApp, List<string> scopes)
        {
            var authDetails = _discoveryService.CurrentUser;
            try
            {
                // Runs only for AutoAuth discovery with a non-empty password; in every other case
                // MSAL isn't called and the flow returns null.
                if (authDetails?.DiscoveryType == DiscoveryType.AutoAuth && !string.IsNullOrEmpty(authDetails.Password))
                {
                    _log.WriteDebug("We are attempting password based authentication");

                    // The stored plain-text password is copied character by character, because
                    // this AcquireTokenByUsernamePassword overload takes a SecureString.
                    var securePassword = new SecureString();
                    foreach (var character in authDetails.Password)
                    {
                        securePassword.AppendChar(character);
                    }

                    return await clientApp.PublicClientApplication
                                          .AcquireTokenByUsernamePassword(scopes, authDetails.Username, securePassword)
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

        private async Task<AuthenticationResult> AuthenticateMsalIwa(ClientApp clientApp, bool disableIWA, List<string> scopes)
        {
            try
            {
                // This check sits inside the try, but it returns null before any MSAL call, so the
                // catches never see it.
                if (disableIWA)
                {
                    _log.WriteDebug("Skipping IWA auth due to config");

                    return null;
                }

                _log.WriteDebug("We are attempting IWA based authentication");

                var builder = clientApp.PublicClientApplication.AcquireTokenByIntegratedWindowsAuth(scopes);
                var username = _discoveryService.CurrentUser?.Username;
                // Without a username, MSAL works out the account from the Windows session itself.
                if (!string.IsNullOrEmpty(username))
                {
                    builder.WithUsername(username);
                }

                return await builder.ExecuteAsync();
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
            catch (Exception ex)
            {
                ReThrowIfSocketException(ex);

                _log.WriteWarning($"There was a problem with IWA authentication: {ex}");
            }

            return null;
        }

        /// <summary>
        /// Errors raised by the broker itself rather than by the directory.
        /// </summary>
        private static bool IsBrokerFailure(MsalException ex)
        {
            // These six codes decide whether an MsalException from a WAM client is rethrown as a
            // WAM exception; any other code is logged and gives null.
            return ex.ErrorCode == MsalError.UnknownBrokerError ||
                   ex.ErrorCode == MsalError.WamUiThread ||
                   ex.ErrorCode == MsalError.WamInteractiveError ||
                   ex.ErrorCode == MsalError.WamPickerError ||
                   ex.ErrorCode == MsalError.CannotInvokeBroker ||
                   ex.ErrorCode == MsalError.FailedToAcquireTokenSilentlyFromBroker;
        }

        /// <summary>
        /// Only the inner exception is checked; a SocketException there stops the whole chain so the
        /// caller can rebuild the client.
        /// </summary>
        private static void ReThrowIfSocketException(Exception ex)
        {
            // A SocketException thrown directly, or nested deeper than one level, doesn't match
            // and is handled like any other exception.
            if (ex?.InnerException is SocketException)
            {
                // A new SocketException is thrown in place of the original exception.
                throw new SocketException();
            }
        }

        /// <summary>
        /// Returns the handle of the window the user is currently working in, which is zero when
        /// there is none.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
    }
}
