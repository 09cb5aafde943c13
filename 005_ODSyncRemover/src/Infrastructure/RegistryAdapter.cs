/*
 * Wraps Microsoft.Win32 registry keys behind IRegistry and IRegistryKey. The hive openers and
 * OpenSubKey return null for a missing key instead of a wrapper around null, and every other call
 * is forwarded unchanged. Each returned wrapper owns its RegistryKey and must be disposed.
 */
using Microsoft.Win32;
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class RegistryKeyAdapter : IRegistryKey
{
    private readonly RegistryKey _key;

    public RegistryKeyAdapter(RegistryKey key) => _key = key;

    public string[] GetSubKeyNames() => _key.GetSubKeyNames();
    public string[] GetValueNames() => _key.GetValueNames();

    /// <summary>
    /// The child is a separate key object, so disposing the parent does not close it.
    /// </summary>
    public IRegistryKey? OpenSubKey(string name, bool writable)
    {
        var child = _key.OpenSubKey(name, writable);
        return child is null ? null : new RegistryKeyAdapter(child);
    }

    public object? GetValue(string name) => _key.GetValue(name);

    public void DeleteSubKeyTree(string name) => _key.DeleteSubKeyTree(name);
    public void DeleteValue(string name) => _key.DeleteValue(name);

    public void Dispose() => _key.Dispose();
}

internal sealed class RegistryAdapter : IRegistry
{
    public IRegistryKey? OpenCurrentUser(string subKeyPath, bool writable)
    {
        var key = Registry.CurrentUser.OpenSubKey(subKeyPath, writable);
        return key is null ? null : new RegistryKeyAdapter(key);
    }

    public IRegistryKey? OpenLocalMachine(string subKeyPath, bool writable)
    {
        var key = Registry.LocalMachine.OpenSubKey(subKeyPath, writable);
        return key is null ? null : new RegistryKeyAdapter(key);
    }
}
