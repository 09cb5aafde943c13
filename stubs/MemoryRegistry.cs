// Stand-in for the Windows registry, which Linux lacks, for the Excel example and the add-in tests:
// the registry helper's IRegistryKeyOperations over values held in memory, keyed by hive, key path and
// value name.
using Microsoft.Win32;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace RegistryStandIn;

public sealed class MemoryRegistry : IRegistryKeyOperations
{
    public Dictionary<(RegistryHive, string, string), object> Values { get; } = new();

    public object RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName) =>
        Values.GetValueOrDefault((registryHive, keyPath, valueName));

    public string[] GetSubKeyNames(RegistryHive registryHive, string keyPath) =>
        Values.Keys.Where(k => k.Item1 == registryHive && k.Item2.StartsWith(keyPath + @"\", StringComparison.OrdinalIgnoreCase))
            .Select(k => k.Item2[(keyPath.Length + 1)..].Split('\\')[0]).Distinct().ToArray();

    /// <summary>
    /// The registry helper 009's Connection.Startup builds on its product key, over the values the core
    /// writes there under HKCU for this Windows session: its gRPC and log folders.
    /// </summary>
    public static RegistryKeyHelper ForSession(string grpcDirectory, string logDirectory)
    {
        const string productKey = @"SOFTWARE\TelmeMex\Cloud Drive Mapper";
        string sessionKey = $@"{productKey}\SessionData\{System.Diagnostics.Process.GetCurrentProcess().SessionId}";
        var registry = new MemoryRegistry();
        registry.Values[(RegistryHive.CurrentUser, sessionKey, "GrpcDirectoryPath")] = grpcDirectory;
        registry.Values[(RegistryHive.CurrentUser, sessionKey, "LogDirectoryPath")] = logDirectory;
        return new RegistryKeyHelper(null, productKey, "", registry);
    }
}
