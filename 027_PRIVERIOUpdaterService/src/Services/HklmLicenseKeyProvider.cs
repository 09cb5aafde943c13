/*
 * Reads the machine license key from a configured HKLM registry value and, when the key or value
 * is absent or blank, falls back to a snapshot kept in the state store. Missing configuration
 * fails at once without consulting the snapshot. Returned keys are trimmed.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class HklmLicenseKeyProvider : ILicenseKeyProvider
{
    private readonly IRegistryHiveReader _registryHiveReader;
    private readonly IStateStore _stateStore;
    private readonly string _registryRootPath;
    private readonly string _licenseKeyValueName;

    public HklmLicenseKeyProvider(IRegistryHiveReader registryHiveReader, IStateStore stateStore, UpdaterOptions options)
    {
        _registryHiveReader = registryHiveReader;
        _stateStore = stateStore;
        _registryRootPath = options.RegistryRootPath;
        _licenseKeyValueName = options.LicenseKeyValueName;
    }

    public LicenseKeyResult GetMachineLicenseKey()
    {
        // Configuration errors return before the registry or state store is touched.
        if (string.IsNullOrWhiteSpace(_registryRootPath))
        {
            return LicenseKeyResult.Fail("license-key-root-missing", "RegistryRootPath is not configured.");
        }

        if (string.IsNullOrWhiteSpace(_licenseKeyValueName))
        {
            return LicenseKeyResult.Fail("license-key-name-missing", "LicenseKeyValueName is not configured.");
        }

        // The opened key is disposed when the method returns.
        using var rootKey = _registryHiveReader.OpenLocalMachineSubKey(_registryRootPath);
        if (rootKey is null)
        {
            return TryGetSnapshotFallback(
                "license-key-root-not-found",
                $"HKLM '{_registryRootPath}' was not found.");
        }

        // The "as string" cast makes a non-string value, such as a DWORD, count as missing and go
        // to the snapshot.
        var value = rootKey.GetValue(_licenseKeyValueName) as string;
        if (string.IsNullOrWhiteSpace(value))
        {
            return TryGetSnapshotFallback(
                "license-key-missing",
                $"HKLM '{_registryRootPath}\\{_licenseKeyValueName}' is empty.");
        }

        return LicenseKeyResult.Ok(value.Trim());
    }

    /// <summary>
    /// A non-blank snapshot wins over the registry failure; otherwise the original code and reason
    /// are returned.
    /// </summary>
    private LicenseKeyResult TryGetSnapshotFallback(string code, string reason)
    {
        var state = _stateStore.Read();
        if (!string.IsNullOrWhiteSpace(state.MachineLicenseKeySnapshot))
        {
            return LicenseKeyResult.Ok(state.MachineLicenseKeySnapshot.Trim());
        }

        return LicenseKeyResult.Fail(code, reason);
    }
}
