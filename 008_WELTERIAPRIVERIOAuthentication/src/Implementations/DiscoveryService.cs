/*
 * Works out which sign-in username to use for the current Windows user and keeps it, with an
 * optional password and the source it came from, in one AuthDetails field. DiscoverUser tries
 * sources in a fixed order: AutoAuth credentials in the registry, then details already held in
 * memory, the last signed-in identity recorded in the registry, Azure AD join information, and
 * finally an Active Directory attribute lookup. The first source that yields a username wins.
 * Every source stores its result through SetAuthDetails, which applies the policy's domain
 * override first. SetIdentity writes an account block under Identity\Accounts that
 * GetLastKnownIdentity reads back on a later discovery.
 */
using System;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.PRIVERIO.Authentication.Interfaces;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.Authentication.Implementations;

public class DiscoveryService : IDiscoveryService
{
    /// <summary>
    /// This is the only mutable state. SetAuthDetails replaces it as a whole object, and it stays
    /// null until the first discovery or setter call.
    /// </summary>
    private AuthDetails _authDetails;
    private readonly AuthPolicySettings _authPolicy;
    private readonly ILog _log;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IAADUser _domainInformation;

    public DiscoveryService(AuthPolicySettings authPolicy, ILog log, IRegistryKeyHelper registryKeyHelper, IAADUser domainInformation)
    {
        _authPolicy = authPolicy;
        _log = log;
        _registryKeyHelper = registryKeyHelper;
        _domainInformation = domainInformation;

        _log.WriteDebug($"AzureAD auto-discovery disabled? {_authPolicy.DisableAutoAzureAD}; AD attribute='{_authPolicy.ADAttribute ?? "userPrincipalName"}'; Domain override='{_authPolicy.DomainOverride ?? "<none>"}'.");
    }

    public async Task ClearUsername()
    {
        _log.WriteTrace("Clearing stored sign-in details.");
        // This stores a ManualSignOut record with a null username instead of nulling the field. A
        // later DiscoverUser still retries AutoAuth, because the username is null. It then stops
        // at the `_authDetails != null` check and returns this record, so the last-known, Azure AD
        // and AD sources are not consulted.
        await SetAuthDetails(DiscoveryType.ManualSignOut, null);
        _log.WriteDebug("Stored sign-in cleared.");
    }

    public async Task SetUsername(string username, bool manual)
    {
        _log.WriteDebug($"Setting username. Incoming='{username ?? "<null>"}', manual={manual}.");

        // A manual entry drops any held password and is recorded as Cache. A non-manual call keeps
        // the current password and discovery type, falling back to Cache when nothing is held yet.
        var password = manual ? null : _authDetails?.Password;
        var discoveryType = manual ? DiscoveryType.Cache : _authDetails?.DiscoveryType ?? DiscoveryType.Cache;
        await SetAuthDetails(discoveryType, username, password);

        _log.WriteDebug($"Username set to '{_authDetails?.Username ?? "<null>"}' (type={discoveryType}, password present={password != null}).");
    }

    public async Task SetIdentity(string userId, string username, bool manual)
    {
        _log.WriteDebug($"Saving identity to registry. userId='{userId}', username='{username}', manual={manual}.");

        // The in-memory details are updated before the registry writes, so the stored username
        // matches after any domain override.
        await SetUsername(username, manual);

        // All account values go under a key named by the userId.
        _registryKeyHelper.SetStringValue(@"Identity\Accounts\" + userId, "UserId", userId);
        _registryKeyHelper.SetStringValue(@"Identity\Accounts\" + userId, "Username", username);
        _registryKeyHelper.SetStringValue(@"Identity\Accounts\" + userId, "State", $"{IdentityState.SignedIn}");
        // The time is written as a local DateTime formatted with the current culture, and
        // GetIdentity returns it unparsed.
        _registryKeyHelper.SetStringValue(@"Identity\Accounts\" + userId, "LastLogin", $"{DateTime.Now}");
        // This pointer is what GetLastKnownIdentity starts from.
        _registryKeyHelper.SetStringValue(@"Identity\Accounts", "LastLoggedInUserId", userId);

        _log.WriteDebug("Identity information written to registry.");
    }

    public IdentityDetails GetLastKnownIdentity()
    {
        _log.WriteDebug("Looking for last signed-in identity in registry.");

        var userId = _registryKeyHelper.GetStringValue(@"Identity\Accounts", "LastLoggedInUserId", RegistryHelper.KeyLevel.LocalMachine, RegistryHive.CurrentUser);
        if (string.IsNullOrEmpty(userId))
        {
            _log.WriteDebug("No last signed-in identity recorded.");
            return null;
        }

        var details = GetIdentity(userId);

        // This also catches a null result from GetIdentity (an account block with no username),
        // because null never equals SignedIn.
        if (details?.State != IdentityState.SignedIn)
        {
            _log.WriteDebug($"Found identity '{userId}', but state is '{details?.State}'. Ignoring.");
            return null;
        }

        _log.WriteDebug($"Using last signed-in identity: userId='{details.UserId}', username='{details.Username}'.");
        return details;
    }

    private IdentityDetails GetIdentity(string userId)
    {
        _log.WriteDebug($"Reading identity block for '{userId}'.");

        var username = _registryKeyHelper.GetStringValue(@"Identity\Accounts\" + userId, "Username", RegistryHelper.KeyLevel.LocalMachine, RegistryHive.CurrentUser);
        if (string.IsNullOrEmpty(username))
        {
            _log.WriteDebug("Identity block missing username.");
            return null;
        }

        IdentityState state = IdentityState.Unknown;
        Enum.TryParse(_registryKeyHelper.GetStringValue(@"Identity\Accounts\" + userId, "State", RegistryHelper.KeyLevel.LocalMachine, RegistryHive.CurrentUser), out state);

        var lastLogin = _registryKeyHelper.GetStringValue(@"Identity\Accounts\" + userId, "LastLogin", RegistryHelper.KeyLevel.LocalMachine, RegistryHive.CurrentUser);

        _log.WriteDebug($"Identity read: username='{username}', state='{state}', lastLogin='{lastLogin}'.");
        return new IdentityDetails(state, username, userId, lastLogin);
    }

    public async Task<AuthDetails> DiscoverUser()
    {
        _log.WriteTrace("Starting user discovery.");

        try
        {
            // AutoAuth credentials are only consulted when no username is held. After
            // ClearUsername, registry credentials can therefore take over again.
            if (_authDetails?.Username == null)
            {
                if (await TryLoadUsernameFromRegistry()) 
                {
                    _log.WriteDebug("Discovery success via stored AutoAuth credentials.");
                    return _authDetails;
                }
            }

            // Any value greater than zero disables discovery.
            var disabled = _registryKeyHelper.GetIntegerValue("DisableUserDiscovery", RegistryHelper.KeyLevel.LocalMachine);
            // The disable switch only applies when no signed-in identity exists. It returns a Skip
            // result carrying whatever username is held, possibly null, rather than returning
            // null.
            if (disabled > 0 && GetLastKnownIdentity() == null)
            {
                _log.WriteDebug("Discovery disabled by registry and no signed-in user available. Skipping.");
                return new AuthDetails(DiscoveryType.Skip, _authDetails?.Username);
            }

            // The checks short-circuit in priority order. Each Try method assigns _authDetails
            // itself on success, so returning the field returns the winning source's details.
            // Details that already exist are returned unchanged.
            if (_authDetails != null ||
                await TryLoadUsernameFromLastKnown() || 
                await TryLoadUsernameFromAzureAd() ||
                await TryLoadUsernameFromAd()) 
            {
                _log.WriteDebug($"Discovery complete. Username='{_authDetails?.Username ?? "<null>"}', type={_authDetails?.DiscoveryType}.");
                return _authDetails;
            }
        }
        catch (ThreadAbortException ax)
        {
            // Both failure kinds are logged and swallowed, so control falls through to the null
            // return below.
            _log.WriteWarning($"User discovery failed: {ax}");
            _log.WriteDebug("Discovery aborted by thread termination.");
        }
        catch (Exception ex)
        {
            _log.WriteWarning(ex.ToString());
            _log.WriteDebug("Unexpected error during discovery.");
        }

        // Null means no source produced a username, which callers can tell apart from the Skip
        // result returned above.
        _log.WriteDebug("No discovery path returned a username.");
        return null;
    }

    private async Task<bool> TryLoadUsernameFromRegistry()
    {
        _log.WriteTrace("Checking registry for automatic auth credentials.");

        var username = _registryKeyHelper.GetStringValue("AutoAuth", "UserName");
        var password = _registryKeyHelper.GetStringValue("AutoAuth", "Password");

        // Both values are required; a username with no password is ignored here and discovery
        // moves on.
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            _log.WriteDebug("Automatic credentials missing or incomplete.");
            return false;
        }

        // Only the password length is logged, never the value.
        _log.WriteDebug($"Automatic credentials found. Username='{username}', password length={password?.Length ?? 0}.");
        await SetAuthDetails(DiscoveryType.AutoAuth, username, password);
        _log.WriteDebug("Automatic credentials applied.");
        return true;
    }

    private async Task<bool> TryLoadUsernameFromLastKnown()
    {
        _log.WriteDebug("Trying last known signed-in user.");

        var last = GetLastKnownIdentity();
        // GetLastKnownIdentity already returns null unless the stored state is SignedIn, so this
        // mainly guards against a missing record.
        if (string.IsNullOrEmpty(last?.Username))
        {
            _log.WriteDebug("No valid last known user found.");
            return false;
        }

        _log.WriteDebug($"Using last known username '{last.Username}'.");
        await SetAuthDetails(DiscoveryType.LastKnown, last.Username);
        return true;
    }

    private async Task<bool> TryLoadUsernameFromAzureAd()
    {
        _log.WriteDebug("Attempting Azure AD username discovery.");

        if (_authPolicy.DisableAutoAzureAD)
        {
            _log.WriteDebug("Azure AD discovery disabled by policy.");
            return false;
        }

        var info = _domainInformation.GetInformation();
        _log.WriteDebug($"Domain info: Type='{info?.Type}', Email='{info?.EmailAddress ?? "<null>"}'.");

        string adname = null;

        // An Azure AD joined device is read from the per-user identity cache keyed by the current
        // user's SID. Any other join type falls back to the email address reported by the domain
        // information.
        if (info?.Type == DomainJoinType.AADDomainJoined)
        {
            _log.WriteDebug("Device joined to Azure AD. Checking local identity store for current user.");

            // The 64-bit view is chosen on a 64-bit OS so a 32-bit process is not redirected to
            // the WOW6432Node copy of HKLM.
            RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, System.Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
            string sid = WindowsIdentity.GetCurrent().User.Value;

            var path = @$"SOFTWARE\Microsoft\IdentityStore\Cache\{sid}\IdentityCache\{sid}";
            // When the key is missing, OpenSubKey returns null and adname becomes null.
            adname = (string)localMachine.OpenSubKey(path)?.GetValue("UserName");

            _log.WriteDebug($"Local identity store returned '{adname ?? "<null>"}' (SID='{sid}').");
        }
        else
        {
            adname = info?.EmailAddress;
            _log.WriteDebug($"Using email from domain info: '{adname ?? "<null>"}'.");
        }

        // When adname is null, `adname?.Contains` yields null and the `?? true` makes the check
        // reject it. A value such as "user" with no '@' is also rejected.
        if (!adname?.Contains("@") ?? true)
        {
            _log.WriteDebug("Azure AD email invalid or missing '@'.");
            return false;
        }

        await SetAuthDetails(DiscoveryType.AzureAD, adname);
        _log.WriteDebug("Azure AD username applied.");
        return true;
    }

    private async Task<bool> TryLoadUsernameFromAd()
    {
        _log.WriteDebug("Attempting on-prem AD attribute lookup.");

        // An empty policy attribute falls back to userPrincipalName.
        var adname = string.IsNullOrEmpty(_authPolicy.ADAttribute) ? GetLoggedOnUserAttribute("userPrincipalName") : GetLoggedOnUserAttribute(_authPolicy.ADAttribute);

        // GetLoggedOnUserAttribute returns an empty string when the user is not found, the
        // property is absent or the lookup throws.
        if (string.IsNullOrEmpty(adname))
        {
            _log.WriteDebug("No value returned from AD attribute lookup.");
            return false;
        }

        _log.WriteDebug($"AD attribute returned '{adname}'.");
        await SetAuthDetails(DiscoveryType.AD, adname);
        return true;
    }

    private async Task SetAuthDetails(DiscoveryType type, string username, string password = null)
    {
        _log.WriteDebug($"Applying auth details. Username(before override)='{username ?? "<null>"}', type={type}, password provided={password != null}.");

        // The override is applied here so every discovery source and setter gets the same domain
        // treatment.
        username = DomainOverrideUsername(username);
        _authDetails = new AuthDetails(type, username, password);

        _log.WriteDebug($"Auth details stored. Username='{_authDetails.Username ?? "<null>"}', type={_authDetails.DiscoveryType}, password length={password?.Length ?? 0}.");
        // Nothing asynchronous happens, so the task completes synchronously.
        await Task.CompletedTask;
    }

    private string DomainOverrideUsername(string username)
    {
        // Empty input is normalised to null, so an empty username is stored as null.
        if (string.IsNullOrEmpty(username))
        {
            _log.WriteTrace("Domain override skipped: username empty.");
            return null;
        }

        if (string.IsNullOrEmpty(_authPolicy.DomainOverride))
        {
            _log.WriteDebug("No domain override configured. Username unchanged.");
            return username;
        }

        var before = username;

        var newUsername = username.Contains("@") ? username.Split('@')[0] + "@" + _authPolicy.DomainOverride : username + "@" + _authPolicy.DomainOverride;

        _log.WriteTrace($"Domain adjusted. Before='{before}', After='{newUsername}'.");
        return newUsername;
    }

    private string GetLoggedOnUserAttribute(string attribute)
    {
        _log.WriteDebug($"Reading '{attribute}' from Active Directory for current user.");
        // An empty string is the result for every failure path, since exceptions are logged rather
        // than rethrown.
        var retValue = string.Empty;

        try
        {
            var userName = Environment.UserName;
            _log.WriteDebug($"Current Windows user: '{userName}'. Querying directory.");

            // This matches the escaped Windows logon name against samAccountName and restricts the
            // search to user objects in the person category.
            var srchUserProfile = $"(&(samAccountName={EscapeLdapFilterValue(userName)})(objectCategory=person)(objectClass=user))";

            // With no SearchRoot set, the searcher uses the default root, the domain of the
            // current user.
            using (var ds1 = new DirectorySearcher())
            {
                ds1.Filter = srchUserProfile;
                // FindOne returns the first match or null when nothing matches.
                var sr = ds1.FindOne();

                if (sr != null)
                {
                    using (var de = sr.GetDirectoryEntry())
                    {
                        retValue = GetDEPropertyStr(de, attribute);
                        _log.WriteDebug($"Directory value for '{attribute}': '{retValue ?? "<null>"}'.");
                    }
                }
                else
                {
                    _log.WriteDebug("Directory search returned no result for the user.");
                }
            }
        }
        catch(COMException com)
        {
            _log.WriteDebug($"Active Directory lookup failed (COM): {com.ErrorCode} - {com.Message}");
        }
        catch(Exception ex) 
        {
            _log.WriteWarning($"There was a problem with Active Directory user search: {ex}");
            _log.WriteDebug("General error occurred during AD lookup.");
        }

        return retValue;
    }

    /// <summary>
    /// Characters with special meaning in an LDAP filter are replaced by a backslash and their
    /// two-digit hex code, so a logon name cannot change the filter's structure. For example,
    /// "a(b)" becomes "a\28b\29". Null or empty input is returned as is.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        var sb = new StringBuilder();
        foreach (var ch in value)
        {
            switch (ch)
            {
                case '\\': sb.Append(@"\5c"); break;
                case '*': sb.Append(@"\2a"); break;
                case '(': sb.Append(@"\28"); break;
                case ')': sb.Append(@"\29"); break;
                case '\0': sb.Append(@"\00"); break;
                default: sb.Append(ch); break;
            }
        }
        return sb.ToString();
    }

    private static string GetDEPropertyStr(DirectoryEntry de, string szProperty)
    {
        var retValue = string.Empty;
        // A missing entry, a missing property or a null value all yield an empty string; otherwise
        // the value's ToString is returned.
        if ((de != null) && (de.Properties.Contains(szProperty)) && (de.Properties[szProperty].Value != null))
        {
            retValue = de.Properties[szProperty].Value.ToString();
        }
        return retValue;
    }
}
