/*
 * Checks how the WAM and legacy discovery services choose the user to sign in. Both run against an
 * in-memory registry that keys string values by sub key and name. The WAM tests cover auto-auth
 * credentials with a domain override, and a user saved by one instance and found by another. The
 * legacy test covers a manual sign-in followed by sign-out. Join lookups report no joined account,
 * so only registry values decide each result.
 */
using Microsoft.Win32;
using WELTERIA.PRIVERIO.Authentication.Interfaces;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using LegacyDiscoveryService = WELTERIA.PRIVERIO.Authentication.Implementations.DiscoveryService;
using WamDiscoveryService = WELTERIA.PRIVERIO.Authentication.Implementations.WAM.DiscoveryService;
using WamInterfaces = WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;

namespace WELTERIAPRIVERIOAuthentication.Tests;

/// <summary>
/// Which user each stack signs in, with the product key held in memory.
/// </summary>
public class DiscoveryServiceTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test starts with its own log and
    /// an empty registry.
    /// </summary>
    private readonly Log _log = new();
    private readonly MemoryRegistry _registry = new();

    public void Dispose() => _log.Dispose();

    [Fact]
    public void AutoAuthCredentialsWinAndTakeTheDomainOverride()
    {
        // Both values go under the AutoAuth sub key, giving the composite keys AutoAuth|UserName
        // and AutoAuth|Password.
        _registry.SetStringValue("AutoAuth", "UserName", "alice@old.example");
        _registry.SetStringValue("AutoAuth", "Password", "secret");
        var policy = new AuthPolicySettings { DomainOverride = "contoso.example" };

        var user = new WamDiscoveryService(policy, _log, _registry, new NoWamJoin()).DiscoverUser();

        Assert.Equal(DiscoveryType.AutoAuth, user.DiscoveryType);
        Assert.Equal("alice@contoso.example", user.Username);
        Assert.Equal("secret", user.Password);
    }

    [Fact]
    public void UserThatSignedInIsFoundNextTime()
    {
        // This instance is discarded. The second one can see the user only through the shared
        // registry, so the saved user has to persist there and not in the service.
        new WamDiscoveryService(new AuthPolicySettings(), _log, _registry, new NoWamJoin())
            .SetUser("object-id-1", "bob@contoso.example");

        var user = new WamDiscoveryService(new AuthPolicySettings(), _log, _registry, new NoWamJoin()).DiscoverUser();

        Assert.Equal(DiscoveryType.LastKnown, user.DiscoveryType);
        Assert.Equal("bob@contoso.example", user.Username);
        Assert.Equal("object-id-1", user.UserId);
    }

    [Fact]
    public async Task LegacySignOutDropsTheManualUser()
    {
        var discovery = new LegacyDiscoveryService(new AuthPolicySettings(), _log, _registry, new NoJoin());
        await discovery.SetUsername("carol@contoso.example", true);
        Assert.Equal(DiscoveryType.Cache, (await discovery.DiscoverUser()).DiscoveryType);

        await discovery.ClearUsername();
        var user = await discovery.DiscoverUser();

        // The authentication service signs no one in after this.
        Assert.Equal(DiscoveryType.ManualSignOut, user.DiscoveryType);
        Assert.Null(user.Username);
    }

    private sealed class NoJoin : IAADUser
    {
        public AADJoinedInformation GetInformation() => null;
    }

    private sealed class NoWamJoin : WamInterfaces.IAADUser
    {
        /// <summary>
        /// An empty collection, not null, is returned here to report that no accounts are joined.
        /// </summary>
        public WamInterfaces.AADJoinedInformationCollection GetInformation() => new();
    }

    /// <summary>
    /// The product key in memory: values by sub key and name, whatever level or hive is asked for.
    /// </summary>
    private sealed class MemoryRegistry : IRegistryKeyHelper
    {
        /// <summary>
        /// Keys are case-insensitive, so AutoAuth|UserName and autoauth|username refer to the same
        /// value.
        /// </summary>
        private readonly Dictionary<string, string> _values = new(StringComparer.OrdinalIgnoreCase);

        public IRegistryKeyOperations SystemRegistry => null;

        /// <summary>
        /// Key level and hive are ignored, and a bare name is stored under the empty sub key as
        /// |name.
        /// </summary>
        public string GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null)
            => GetStringValue(string.Empty, name);

        public string GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? overrideRegistryHive = null)
            => _values.GetValueOrDefault($"{subKey}|{name}");

        /// <summary>
        /// Missing or non-numeric text gives null: "42" yields 42, and an absent value yields null.
        /// </summary>
        public int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null)
            => int.TryParse(GetStringValue(name), out var value) ? value : null;

        public bool SetStringValue(string name, string value) => SetStringValue(string.Empty, name, value);

        public bool SetStringValue(string subKey, string name, string value)
        {
            _values[$"{subKey}|{name}"] = value;
            return true;
        }

        /// <summary>
        /// Sub keys exist only as key prefixes, so creating or deleting one leaves every stored
        /// value in place, and a write to an existing key simply overwrites it.
        /// </summary>
        public bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User) => true;

        public bool DeleteRegistryKey(string subKey) => true;
    }
}
