/*
 * Works out which account name to use for sign-in and records completed sign-ins in the registry.
 * DiscoverUser tries sources in a fixed order and stops at the first that yields a name: AutoAuth
 * user name and password from the registry, then the last identity recorded as signed in, then an
 * attribute of the current Windows user read from Active Directory. Every path stores its result
 * through SetAuthDetails, which applies the policy's domain override and replaces the single
 * shared _authDetails object. SetUser writes the signed-in account under Identity\Accounts and
 * points LastLoggedInUserId at it, and later discovery reads that back.
 */
using System;
using System.Security.Principal;
using System.Linq;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Authentication.Models;
using System.Runtime.InteropServices;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{
    /// <summary>
    /// Discovers the user identity using stored automatic credentials first, the last signed-in identity second, and if unsuccessful,
    /// via Active Directory. In addition, any domain name can be replaced by the preferred domain override.
    /// </summary>
    public class DiscoveryService : IDiscoveryService
    {
        /// <summary>
        /// The only mutable state in the class. It is null until a discovery path, SetUsername,
        /// SetUser or ClearUser sets it. It is replaced wholesale rather than edited, except for
        /// Password or UserId, which are set right after creation.
        /// </summary>
        private AuthDetails? _authDetails;
        private readonly AuthPolicySettings _authPolicy;
        private readonly ILog _log;
        private readonly RegistryHelper.IRegistryKeyHelper _registryKeyHelper;
        private readonly IAADUser _domainInformation;

        /// <summary>
        /// Initializes an instance of the <see cref="DiscoveryService"/> class.
        /// </summary>
        /// <param name="authPolicy">Authentication policy details.</param>
        /// <param name="log">Log details.</param>
        /// <param name="registryKeyHelper">Registry helper.</param>
        /// <param name="domainInformation">Details about the users domain and AD server to use.</param>
        public DiscoveryService(AuthPolicySettings authPolicy, ILog log, RegistryHelper.IRegistryKeyHelper registryKeyHelper, IAADUser domainInformation)
        {
            _authPolicy = authPolicy;
            _log = log;
            _registryKeyHelper = registryKeyHelper;
            _domainInformation = domainInformation;

            _domainInformation.GetInformation();

            string disableAutoAad = _authPolicy.DisableAutoAzureAD.ToString();
            // These fallbacks only shape the log line; TryLoadUsernameFromAd applies its own
            // userPrincipalName default.
            string adAttribute = _authPolicy.ADAttribute ?? "userPrincipalName";
            string domainOverride = _authPolicy.DomainOverride ?? "<none>";

			_log.WriteDebug($"AzureAD auto-discovery disabled? {disableAutoAad}; AD attribute='{adAttribute}'; Domain override='{domainOverride}'.");
		}

		/// <summary>
		/// Gets the current authentication details of the user.
		/// </summary>
		public AuthDetails? CurrentUser => _authDetails;

        /// <summary>
        /// Clears any user specified.
        /// </summary>
        public void ClearUser()
        {
            _log.WriteTrace("Clearing stored sign-in details.");
            SetAuthDetails(DiscoveryType.ManualSignOut, null);
            _log.WriteDebug("Stored sign-in cleared.");
        }

        /// <summary>
        /// Sets the user.
        /// </summary>
        /// <param name="userId">This is the users id of the user.</param>
        /// <param name="username">The account of the user.</param>
        public void SetUser(string userId, string username)
        {
            // A sign-in keeps the discovery type already held (AutoAuth, LastKnown, AD), and only
            // falls back to ManualSignIn when nothing was discovered or the user signed out.
            var type = (_authDetails?.DiscoveryType is null || _authDetails.DiscoveryType == DiscoveryType.ManualSignOut) ? DiscoveryType.ManualSignIn : _authDetails.DiscoveryType;
			// SetAuthDetails builds a new object, so any Password from AutoAuth or UserId from
			// LastKnown held before this call is gone afterwards.
			SetAuthDetails(type, username);

			_log.WriteDebug($"Username set to '{_authDetails?.Username ?? "<null>"}' (type={type}, password present={_authDetails?.Password != null}).");
			_log.WriteDebug($"Saving identity to registry. userId='{userId}', username='{username}'.");

			// The raw username parameter is stored, not the overridden name held in _authDetails.
			// When LastKnown loads it again the override is reapplied, which gives the same result
			// because the override replaces any existing domain.
			_registryKeyHelper.SetStringValue($"Identity\\Accounts\\{userId}", "UserId", userId);
			_registryKeyHelper.SetStringValue($"Identity\\Accounts\\{userId}", "Username", username);
			_registryKeyHelper.SetStringValue($"Identity\\Accounts\\{userId}", "State", $"{IdentityState.SignedIn}");
			// DateTime.Now is written in local time using the current culture's format;
			// GetIdentity only passes it on as a string.
			_registryKeyHelper.SetStringValue($"Identity\\Accounts\\{userId}", "LastLogin", $"{DateTime.Now}");
			_registryKeyHelper.SetStringValue($"Identity\\Accounts\\{userId}", "DiscoveryType", $"{type}");

			// Written after the account block, so GetLastKnownIdentity, which follows this pointer
			// and requires State SignedIn, finds the block already filled in.
			_registryKeyHelper.SetStringValue("Identity\\Accounts", "LastLoggedInUserId", userId);

			_log.WriteDebug("Identity information written to registry.");
		}

        /// <summary>
        /// Sets the user entered by hand; nothing is written to the registry until that user has
        /// signed in through <see cref="SetUser"/>.
        /// </summary>
        /// <param name="username">The account of the user.</param>
        public void SetUsername(string username)
        {
            SetAuthDetails(DiscoveryType.ManualSignIn, username);
        }

        /// <summary>
        /// Run the discovery service.
        /// </summary>
        /// <returns>User information.</returns>
        public AuthDetails? DiscoverUser()
        {
            _log.WriteTrace("Starting user discovery.");

            try
            {
                // The AutoAuth check runs only while no user name is held, so a name set by
                // SetUsername, SetUser or an earlier discovery is not replaced by stored
                // credentials.
                if (_authDetails?.Username == null && TryLoadUsernameFromRegistry())
                {
                    _log.WriteDebug("Discovery success via stored AutoAuth credentials.");
                    return _authDetails;
                }

                // Any value above zero disables discovery. The Skip result is returned only when
                // there is also no signed-in identity to fall back on.
                var disableDiscovery = _registryKeyHelper.GetIntegerValue("DisableUserDiscovery");
                if (disableDiscovery > 0 && GetLastKnownIdentity() == null)
                {
                    _log.WriteDebug("Discovery disabled by registry and no signed-in user available. Skipping.");
                    // This Skip object is returned without being stored, so CurrentUser keeps its
                    // previous value and the next call checks the registry again.
                    return new AuthDetails(DiscoveryType.Skip, _authDetails?.Username);
                }

                // A non-null _authDetails is returned as is, even one with a null user name such
                // as after ClearUser. Otherwise last-known is tried before AD, and the || stops at
                // the first that succeeds.
                if ((_authDetails != null) || TryLoadUsernameFromLastKnown() || TryLoadUsernameFromAd())
                {
                    _log.WriteDebug($"Discovery complete. Username='{_authDetails?.Username ?? "<null>"}', type={_authDetails?.DiscoveryType}.");
                    return _authDetails;
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // Both catch blocks only log and fall through, so a failure in any path gives a
                // null result instead of an exception.
                _log.WriteWarning($"User discovery failed: {ex}");
                _log.WriteDebug("Discovery aborted by thread termination.");
            }
            catch (Exception ex)
            {
                _log.WriteWarning(ex.ToString());
                _log.WriteDebug("Unexpected error during discovery.");
            }

            _log.WriteDebug("No discovery path returned a username.");
            return null;
        }

        private IdentityDetails? GetLastKnownIdentity()
        {
            _log.WriteDebug("Looking for last signed-in identity in registry.");

            // Read explicitly from the CurrentUser hive, so the pointer is looked up per Windows
            // user.
            var userId = _registryKeyHelper.GetStringValue("Identity\\Accounts", "LastLoggedInUserId", overrideRegistryHive: Microsoft.Win32.RegistryHive.CurrentUser);
            if (string.IsNullOrEmpty(userId))
            {
                _log.WriteDebug("No last signed-in identity recorded.");
                return null;
            }

            var result = GetIdentity(userId);
            // A null result from GetIdentity also fails this test, because result?.State is then
            // null; missing blocks and signed-out ones are treated alike.
            if (result?.State != IdentityState.SignedIn)
            {
                _log.WriteDebug($"Found identity '{userId}', but state is '{result?.State}'. Ignoring.");
                return null;
            }

            _log.WriteDebug($"Using last signed-in identity: userId='{result.UserId}', username='{result.Username}'.");
            return result;
        }

        private IdentityDetails? GetIdentity(string userId)
        {
            _log.WriteDebug($"Reading identity block for '{userId}'.");

            var username = _registryKeyHelper.GetStringValue($"Identity\\Accounts\\{userId}", "Username", overrideRegistryHive: Microsoft.Win32.RegistryHive.CurrentUser);
            // A block with no Username value is treated as absent, whatever else it holds.
            if (string.IsNullOrEmpty(username))
            {
                _log.WriteDebug("Identity block missing username.");
                return null;
            }

            var state = IdentityState.Unknown;
            var discoveryType = DiscoveryType.Unknown;

            // TryParse always assigns its out argument, so a missing or unrecognised State or
            // DiscoveryType string yields the enum's default value rather than the Unknown set
            // just above.
            Enum.TryParse(_registryKeyHelper.GetStringValue($"Identity\\Accounts\\{userId}", "State", overrideRegistryHive: Microsoft.Win32.RegistryHive.CurrentUser), out state);
            Enum.TryParse(_registryKeyHelper.GetStringValue($"Identity\\Accounts\\{userId}", "DiscoveryType", overrideRegistryHive: Microsoft.Win32.RegistryHive.CurrentUser), out discoveryType);

            var lastLogin = _registryKeyHelper.GetStringValue($"Identity\\Accounts\\{userId}", "LastLogin", overrideRegistryHive: Microsoft.Win32.RegistryHive.CurrentUser);

			_log.WriteDebug($"Identity read: username='{username}', state='{state}', lastLogin='{lastLogin}'.");

			return new IdentityDetails(state, username, userId, lastLogin, discoveryType);
        }

        private bool TryLoadUsernameFromRegistry()
        {
            _log.WriteTrace("Checking registry for automatic auth credentials.");
            
            var username = _registryKeyHelper.GetStringValue("AutoAuth", "UserName");
            var password = _registryKeyHelper.GetStringValue("AutoAuth", "Password");

            // Both values must be non-empty. A name without a password, or the reverse, makes this
            // path fail and discovery moves on.
            if (String.IsNullOrEmpty(username) || String.IsNullOrEmpty(password))
            {
                _log.WriteDebug("Automatic credentials missing or incomplete.");
                return false;
            }

            _log.WriteDebug($"Automatic credentials found. Username='{username}', password length={password?.Length ?? 0}.");
            SetAuthDetails(DiscoveryType.AutoAuth, username);
            // The password is attached after SetAuthDetails because that call builds a new
            // AuthDetails; a value set earlier would be lost.
            _authDetails!.Password = password;

            _log.WriteDebug("Automatic credentials applied.");
			return true;
        }

        private bool TryLoadUsernameFromLastKnown()
        {
			_log.WriteDebug("Trying last known signed-in user.");
			var lastKnown = GetLastKnownIdentity();
            
            if (String.IsNullOrEmpty(lastKnown?.Username))
            {
                _log.WriteDebug("No valid last known user found.");
                return false;
            }

            _log.WriteDebug($"Using last known username '{lastKnown.Username}'.");
            SetAuthDetails(DiscoveryType.LastKnown, lastKnown.Username);
            // UserId is copied only on this path, again after SetAuthDetails has created the new
            // object.
            _authDetails!.UserId = lastKnown.UserId;

            return true;
        }

        private bool TryLoadUsernameFromAd()
        {
			_log.WriteDebug("Attempting on-prem AD attribute lookup.");
			// A null or empty ADAttribute policy falls back to userPrincipalName. An empty lookup
			// result, including one from a failed query, makes this path fail.
			var attributeValue = String.IsNullOrEmpty (_authPolicy.ADAttribute) ? GetLoggedOnUserAttribute("userPrincipalName") : GetLoggedOnUserAttribute(_authPolicy.ADAttribute);
            if (String.IsNullOrEmpty(attributeValue))
            {
				_log.WriteDebug("No value returned from AD attribute lookup.");
				return false;
            }

            _log.WriteDebug($"AD attribute returned '{attributeValue}'.");
			SetAuthDetails(DiscoveryType.AD, attributeValue);
			return true;
        }

        private void SetAuthDetails(DiscoveryType type, string? username)
        {
            _log.WriteDebug($"Applying auth details. Username(before override)='{username ?? "<null>"}', type={type}");
            // Every path that stores a user name goes through here, so the override applies to
            // AutoAuth, last-known, AD and manual names alike.
            username = DomainOverrideUsername(username);
			_authDetails = new AuthDetails(type, username);

            _log.WriteDebug($"Auth details stored. Username='{_authDetails.Username ?? "<null>"}', type={_authDetails.DiscoveryType}.");
        }

        private string? DomainOverrideUsername(string? username)
        {
            // An empty string is turned into null, so an empty user name is never stored.
            if (String.IsNullOrEmpty(username))
            {
                _log.WriteTrace("Domain override skipped: username empty.");
                return null;
            }

            if (String.IsNullOrEmpty(_authPolicy.DomainOverride))
            {
                _log.WriteDebug("No domain override configured. Username unchanged.");
                return username;
            }

            var updatedUsername = username.Contains("@")
                ? $"{username.Split('@')[0]}@{_authPolicy.DomainOverride}"
                : $"{username}@{_authPolicy.DomainOverride}";

			_log.WriteTrace($"Domain adjusted. Before='{username}', After='{updatedUsername}'.");
			return updatedUsername;
        }

        private string? GetLoggedOnUserAttribute(string attribute)
        {
            _log.WriteDebug($"Reading '{attribute}' from Active Directory for current user.");
            // Starts as empty, so every failure path returns an empty string, which
            // TryLoadUsernameFromAd treats the same as no value.
            var response = String.Empty;

            try
            {
                String searchUser = System.Environment.UserName;
                _log.WriteDebug($"Current Windows user: '{searchUser}'. Querying directory.");
                // The Windows logon name is escaped before insertion so characters like
                // parentheses cannot change the filter's structure. The filter also limits matches
                // to user objects of category person.
                var searchString = $"(&(samAccountName={EscapeLdapFilterValue(searchUser)})(objectCategory=person)(objectClass=user))";

                using var ds = new System.DirectoryServices.DirectorySearcher();
                ds.Filter = searchString;

                // FindOne returns only the first match, or null when nothing matches.
                var result = ds.FindOne();
                if (result != null)
                {
					using var de = result.GetDirectoryEntry();
					response = GetDEPropertyStr(de, attribute);
					_log.WriteDebug($"Directory value for '{attribute}': '{response ?? ("<null>")}'.");
				}
                else
                {
					{
						_log.WriteDebug("Directory search returned no result for the user.");
					}
				}
            }
            catch (COMException error)
            {
                // COM failures are logged at debug level only, while other exceptions are logged
                // as warnings; both leave the result empty.
                _log.WriteDebug($"Active Directory lookup failed (COM): {error.ErrorCode} - {error.Message}");
            }
            catch (Exception error)
            {
                _log.WriteWarning($"There was a problem with Active Directory user search: {error}");
                _log.WriteDebug("General error occurred during AD lookup.");
            }

            return response;
        }

        private static string EscapeLdapFilterValue(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Each of the five special characters becomes a backslash plus its two-digit hex code,
            // so jo(e) becomes jo\28e\29; all other characters are copied unchanged.
            var escaped = new System.Text.StringBuilder(value.Length);
            foreach (var ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }

            return escaped.ToString();
        }

        static string GetDEPropertyStr(System.DirectoryServices.DirectoryEntry de, string szProperty)
        {
            var szRes = string.Empty;

            // Returns an empty string when the entry is null, lacks the property, or the
            // property's value is null; otherwise it returns the value's ToString text.
            if (de != null)
            {
                if (de.Properties.Contains(szProperty))
                {
                    if (de.Properties[szProperty].Value != null)
                    {
                        szRes = de.Properties[szProperty].Value.ToString();
                    }
                }
            }

            return szRes;
        }
    }
}
