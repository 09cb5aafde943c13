/*
 * Wraps the Windows registry behind IRegistryHiveReader and IRegistryKeyHandle, so callers can
 * read HKLM and HKCU keys, their values and their sub keys without using RegistryKey directly.
 * Each opened key is wrapped in a handle that owns it and releases it on Dispose, so callers must
 * dispose every handle they get.
 */
using Microsoft.Win32;
using PRIVERIO.Updater.Service.Contracts;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Opens keys read-only in the default registry view of the process; a missing key gives null.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class WindowsRegistryHiveReader : IRegistryHiveReader
{
    public IRegistryKeyHandle? OpenLocalMachineSubKey(string subKeyPath)
    {
        return Open(RegistryHive.LocalMachine, subKeyPath);
    }

    public IRegistryKeyHandle? OpenCurrentUserSubKey(string subKeyPath)
    {
        return Open(RegistryHive.CurrentUser, subKeyPath);
    }

    private static IRegistryKeyHandle? Open(RegistryHive hive, string subKeyPath)
    {
        // Only the base hive key is disposed here; the sub key is handed to the caller inside the
        // handle.
        using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
        var key = baseKey.OpenSubKey(subKeyPath, writable: false);
        return key is null ? null : new RegistryKeyHandle(key);
    }

    private sealed class RegistryKeyHandle : IRegistryKeyHandle
    {
        private readonly RegistryKey _key;

        public RegistryKeyHandle(RegistryKey key)
        {
            _key = key;
        }

        public object? GetValue(string valueName)
        {
            return _key.GetValue(valueName);
        }

        public IRegistryKeyHandle? OpenSubKey(string subKeyName)
        {
            // Child keys are read-only as well and get their own handle, which the caller must
            // dispose separately from the parent.
            var subKey = _key.OpenSubKey(subKeyName, writable: false);
            return subKey is null ? null : new RegistryKeyHandle(subKey);
        }

        public void Dispose()
        {
            _key.Dispose();
        }
    }
}
