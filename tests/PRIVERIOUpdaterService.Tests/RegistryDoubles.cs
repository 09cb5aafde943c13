/*
 * Serves registry data from dictionaries for the updater tests. InMemoryHive answers local-machine
 * keys by path and opens subkeys by joining names with a backslash, and it never opens a
 * current-user key. InMemoryVersionStore lists installed versions with their product codes and
 * reports no active version.
 */
using PRIVERIO.Updater.Service.Contracts;

namespace PRIVERIOUpdaterService.Tests;

/// <summary>
/// In-memory HKLM: key path → values, as the Windows hive reader would return them.
/// </summary>
internal sealed class InMemoryHive : IRegistryHiveReader
{
    /// <summary>
    /// Key paths match case-insensitively, while values inside a key use whatever comparer the
    /// test's dictionary has.
    /// </summary>
    public Dictionary<string, Dictionary<string, object>> Keys { get; } = new(StringComparer.OrdinalIgnoreCase);

    public IRegistryKeyHandle OpenLocalMachineSubKey(string subKeyPath) => Open(subKeyPath);

    public IRegistryKeyHandle OpenCurrentUserSubKey(string subKeyPath) => null;

    /// <summary>
    /// An unknown path yields a null handle, which callers see as a missing key.
    /// </summary>
    private IRegistryKeyHandle Open(string path) => Keys.ContainsKey(path) ? new Handle(this, path) : null;

    private sealed class Handle(InMemoryHive hive, string path) : IRegistryKeyHandle
    {
        /// <summary>
        /// Reads the live dictionary, so values changed after the handle was opened are seen.
        /// </summary>
        public object GetValue(string valueName) => hive.Keys[path].TryGetValue(valueName, out var v) ? v : null;

        public IRegistryKeyHandle OpenSubKey(string subKeyName) => hive.Open(path + "\\" + subKeyName);

        public void Dispose()
        {
        }
    }
}

/// <summary>
/// Installed side-by-side versions as the registry would list them.
/// </summary>
internal sealed class InMemoryVersionStore : IRegistryVersionStore
{
    public Dictionary<System.Version, string> ProductCodes { get; } = new();

    public string GetActiveVersion() => null;

    public string GetActiveProductCode() => null;

    /// <summary>
    /// Versions come back in ascending order.
    /// </summary>
    public IReadOnlyList<System.Version> GetInstalledVersions() => ProductCodes.Keys.OrderBy(v => v).ToList();

    public string GetVersionWpfPath(System.Version version) => null;

    public string GetVersionProductCode(System.Version version) => ProductCodes.TryGetValue(version, out var code) ? code : null;
}
