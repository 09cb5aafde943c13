/*
 * Forwards each IRegistryKey call to the wrapped RegistryKey. OpenSubKey returns a new wrapper, or
 * null when the subkey is missing. That wrapper must be disposed separately from this one.
 * Disposing a wrapper closes its underlying key, and a null key is rejected at construction.
 */
using Microsoft.Win32;

namespace CustomActions.Helpers;

/// <summary>
/// Wrapper class for Microsoft.Win32.RegistryKey implementing IRegistryKey.
/// </summary>
public class RegistryKeyWrapper : IRegistryKey, IDisposable
{
    private readonly RegistryKey _registryKey;

    public RegistryKeyWrapper(RegistryKey registryKey)
    {
        _registryKey = registryKey ?? throw new ArgumentNullException(nameof(registryKey));
    }

    public object? GetValue(string name) => _registryKey.GetValue(name);

    public void SetValue(string name, object value, RegistryValueKind valueKind) =>
        _registryKey.SetValue(name, value, valueKind);

    public IRegistryKey? OpenSubKey(string name, bool writable)
    {
        var key = _registryKey.OpenSubKey(name, writable);
        return key != null ? new RegistryKeyWrapper(key) : null;
    }

    /// <summary>
    /// A missing subkey is a no-op.
    /// </summary>
    public void DeleteSubKeyTree(string name) => _registryKey.DeleteSubKeyTree(name, false);

    public void Dispose() => _registryKey.Dispose();
}
