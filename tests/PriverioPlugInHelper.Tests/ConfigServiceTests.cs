/*
 * Checks how ConfigService combines a JSON config file, values from the HKLM product key and the
 * expansion of environment variables. HklmValues serves the key's values from two dictionaries, so
 * each test sets exactly the overrides it needs, and every write method reports failure. Each test
 * instance writes its config files into its own temp folder, which Dispose removes. Expansion is
 * checked for a value from the file, a value from the registry and the registry cache base path.
 */
using Microsoft.Win32;
using Priverio.Common.Config.Enums;
using Priverio.Common.Config.Implementation;
using Priverio.Common.Logging.Enums;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PriverioPlugInHelper.Tests;

public sealed class ConfigServiceTests : IDisposable
{
    /// <summary>
    /// xunit creates a new instance for each test, so no two tests share this folder.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("addin-config-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// Both rows must yield "/srv/cdm/Sockets". In the first, the value comes from the file and the
    /// registry entry is null. In the second, the file is "{}" and the value comes from the
    /// registry.
    /// </summary>
    [Theory]
    [InlineData(@"{ ""GrpcSocketBasePath"": ""%ADDIN_TEST_DATA%/Sockets"" }", null)]
    // An HKLM override is applied before the expansion, so its variables are expanded too.
    [InlineData("{}", "%ADDIN_TEST_DATA%/Sockets")]
    public void LoadConfigExpandsVariablesInSettings(string json, string? registryValue)
    {
        // This sets a process-wide variable. Every test in this class sets the same value, so the
        // order in which they run does not matter.
        Environment.SetEnvironmentVariable("ADDIN_TEST_DATA", "/srv/cdm");
        string path = Path.Combine(_dir, "config.json");
        File.WriteAllText(path, json);
        var registry = new HklmValues();
        // GetStringValue returns the dictionary entry as stored, so the null in the first row
        // reads as no registry value.
        registry.Strings["GrpcSocketBasePath"] = registryValue;

        var config = new ConfigService(registry).LoadConfig(path);

        Assert.Equal("/srv/cdm/Sockets", config.GrpcSocketBasePath);
    }

    [Fact]
    public void RegistryOverridesReplaceDefaultsAndUnknownNamesKeepThem()
    {
        var registry = new HklmValues();
        registry.Strings["LogLevel"] = "Debug";
        // "NamedPipes" is an unknown name, and the test expects the default GrpcDomainSockets to
        // stay in place.
        registry.Strings["RpcTransport"] = "NamedPipes";
        // The integer 1 is expected to turn the bool setting DevelopmentModeInterface on.
        registry.Integers["DevelopmentModeInterface"] = 1;
        var service = new ConfigService(registry);

        // As Connection.LoadConfig does: the defaults, then the HKLM overrides.
        var config = service.DefaultConfig();
        service.LoadConfigRegistryOverride(config);

        Assert.Equal(LogLevel.Debug, config.LogLevel);
        Assert.Equal(RpcTransports.GrpcDomainSockets, config.RpcTransport);
        Assert.True(config.DevelopmentModeInterface);
    }

    [Fact]
    public void RegistryCacheBasePathIsExpanded()
    {
        Environment.SetEnvironmentVariable("ADDIN_TEST_DATA", "/srv/cdm");
        var registry = new HklmValues();
        registry.Strings["CacheBasePath"] = "%ADDIN_TEST_DATA%/Cache";
        var service = new ConfigService(registry);
        // config.json is never written in this test, so LoadConfig runs on a missing file. It
        // runs, followed by GetVDIHelper, before GetApplicationPaths.
        service.LoadConfig(Path.Combine(_dir, "config.json"));
        service.GetVDIHelper(false);

        var paths = service.GetApplicationPaths(registry, "1");

        // The expected path is the expanded "/srv/cdm/Cache", then the current user name, then
        // "SharedCache".
        Assert.Equal(Path.Combine("/srv/cdm/Cache", Environment.UserName, "SharedCache"), paths.SharedCacheDirectoryPath);
    }

    /// <summary>The product key's values in memory (there is no registry here).</summary>
    private sealed class HklmValues : IRegistryKeyHelper
    {
        public Dictionary<string, string> Strings { get; } = new();
        public Dictionary<string, int> Integers { get; } = new();

        public IRegistryKeyOperations SystemRegistry => null;

        public string GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null) =>
            Strings.GetValueOrDefault(name);

        public string GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? overrideRegistryHive = null) =>
            string.IsNullOrEmpty(subKey) ? GetStringValue(name) : null;

        public int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null) =>
            Integers.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// All setters and key operations return false and leave the dictionaries unchanged.
        /// </summary>
        public bool SetStringValue(string name, string value) => false;
        public bool SetStringValue(string subKey, string name, string value) => false;
        public bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User) => false;
        public bool DeleteRegistryKey(string subKey) => false;
    }
}
