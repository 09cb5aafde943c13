/*
 * Answers version queries from the registry through two helpers. The version helper picks the
 * primary and installed versions and maps a version to its subkey. The key helper reads string
 * values such as ProductCode and WPFPath from that subkey under HKEY_LOCAL_MACHINE.
 */
using PRIVERIO.Updater.Service.Contracts;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Updater.Service.Services;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class RegistryVersionStore : IRegistryVersionStore
{
    private const string ProductCodeName = "ProductCode";
    private const string WPFPathName = "WPFPath";

    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IRegistryVersionHelper _registryVersionHelper;

    public RegistryVersionStore(IRegistryKeyHelper registryKeyHelper, IRegistryVersionHelper registryVersionHelper)
    {
        _registryKeyHelper = registryKeyHelper;
        _registryVersionHelper = registryVersionHelper;
    }

    public string? GetActiveVersion()
    {
        var version = _registryVersionHelper.GetPrimaryVersion();
        return version?.ToString();
    }

    /// <summary>
    /// Returns null when no primary version exists; otherwise returns the product code stored under
    /// that version's subkey.
    /// </summary>
    public string? GetActiveProductCode()
    {
        var version = _registryVersionHelper.GetPrimaryVersion();
        if (version is null)
        {
            return null;
        }
        
        return GetVersionProductCode(version);
    }

    /// <summary>
    /// Sorted ascending by System.Version comparison, so 1.10.0 follows 1.9.0 rather than coming
    /// before it as text would.
    /// </summary>
    public IReadOnlyList<System.Version> GetInstalledVersions()
    {
        // Use the helper to fetch all installed versions
        return _registryVersionHelper
            .GetAllVersions()
            .Select(v => v.SemanticVersion)
            .OrderBy(v => v)
            .ToList();
    }

    public string? GetVersionWpfPath(System.Version version)
    {
        return GetVersionedStringValue(version, WPFPathName);
    }

    public string? GetVersionProductCode(System.Version version)
    {
        return GetVersionedStringValue(version, ProductCodeName);
    }

    private string? GetVersionedStringValue(System.Version version, string name)
    {
        var versionedSubKey = _registryVersionHelper.GetVersionSubKey(version.ToString());
        return _registryKeyHelper.GetStringValue(
 versionedSubKey,
            name,
                KeyLevel.SpecifiedKey,
            RegistryHive.LocalMachine);
    }
}
