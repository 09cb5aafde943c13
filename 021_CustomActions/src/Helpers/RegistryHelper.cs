/*
 * Implements IRegistryHelper on top of Microsoft.Win32.Registry. Each member picks a base hive
 * from the path prefix, removes "PREFIX\" to get the subkey, and calls the matching RegistryKey
 * method. Reads open keys read-only and dispose them. Writes go through CreateSubKey, which
 * creates any missing keys along the path. GetRegistryValue, GetValueNames and DeleteRegistryValue
 * instead use RegistryHelperUtils.OpenRegistryKey, which knows only HKLM and HKCU. The wrappers
 * returned by CreateSubKey and OpenSubKey belong to the caller, who must dispose them.
 */
using Microsoft.Win32;

namespace CustomActions.Helpers;

/// <summary>
/// Paths take the form "HIVE\subkey". Most members recognise only "HKCU" and "HKLM". GetValue also
/// accepts the long names HKEY_CLASSES_ROOT, HKEY_USERS and HKEY_CURRENT_CONFIG, and OpenSubKey,
/// DeleteSubKeyTree and GetSubKeyNames accept HKEY_USERS. Any other hive
/// yields false, null, an empty array or no action.
/// </summary>
public class RegistryHelper : IRegistryHelper
{
    /// <summary>
    /// True only when OpenSubKey returns a key. The key is disposed immediately, so nothing stays
    /// open.
    /// </summary>
    public bool KeyExists(string keyPath)
    {
        if (keyPath.StartsWith("HKCU"))
        {
            var subKey = keyPath.Replace("HKCU\\", "");
            using var key = Registry.CurrentUser.OpenSubKey(subKey);
            return key != null;
        }
        if (keyPath.StartsWith("HKLM"))
        {
            var subKey = keyPath.Replace("HKLM\\", "");
            using var key = Registry.LocalMachine.OpenSubKey(subKey);
            return key != null;
        }
        return false;
    }

    /// <summary>
    /// Any value type is turned into text with ToString, so a DWORD of 5 comes back as "5". A
    /// missing key or a missing value both give null. An empty valueName reads the key's default
    /// value.
    /// </summary>
    public string? GetValue(string keyPath, string valueName)
    {
        if (keyPath.StartsWith("HKCU"))
        {
            var subKey = keyPath.Replace("HKCU\\", "");
            using var key = Registry.CurrentUser.OpenSubKey(subKey);
            return key?.GetValue(valueName)?.ToString();
        }
        if (keyPath.StartsWith("HKLM"))
        {
            var subKey = keyPath.Replace("HKLM\\", "");
            using var key = Registry.LocalMachine.OpenSubKey(subKey);
            return key?.GetValue(valueName)?.ToString();
        }
        // The long hive names accepted here are the only ones handled. Spelled-out
        // HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE paths fall through to null.
        if (keyPath.StartsWith("HKEY_CLASSES_ROOT"))
        {
            var subKey = keyPath.Replace("HKEY_CLASSES_ROOT\\", "");
            using var key = Registry.ClassesRoot.OpenSubKey(subKey);
            return key?.GetValue(valueName)?.ToString();
        }
        if (keyPath.StartsWith("HKEY_USERS"))
        {
            var subKey = keyPath.Replace("HKEY_USERS\\", "");
            using var key = Registry.Users.OpenSubKey(subKey);
            return key?.GetValue(valueName)?.ToString();
        }
        if (keyPath.StartsWith("HKEY_CURRENT_CONFIG"))
        {
            var subKey = keyPath.Replace("HKEY_CURRENT_CONFIG\\", "");
            using var key = Registry.CurrentConfig.OpenSubKey(subKey);
            return key?.GetValue(valueName)?.ToString();
        }
        return null;
    }

    /// <summary>
    /// CreateSubKey opens the key for writing and first creates it and any missing parents, so an
    /// absent key does not stop the write. Paths under any other hive are ignored without an error.
    /// </summary>
    public void SetValue(string keyPath, string valueName, object value, RegistryValueKind valueKind)
    {
        if (keyPath.StartsWith("HKCU"))
        {
            var subKey = keyPath.Replace("HKCU\\", "");
            using var key = Registry.CurrentUser.CreateSubKey(subKey);
            key?.SetValue(valueName, value, valueKind);
        }
        else if (keyPath.StartsWith("HKLM"))
        {
            var subKey = keyPath.Replace("HKLM\\", "");
            using var key = Registry.LocalMachine.CreateSubKey(subKey);
            key?.SetValue(valueName, value, valueKind);
        }
    }

    /// <summary>
    /// Creates the key and any missing parents. An existing key is left as it is.
    /// </summary>
    public void CreateKey(string keyPath)
    {
        if (keyPath.StartsWith("HKCU"))
        {
            var subKey = keyPath.Replace("HKCU\\", "");
            Registry.CurrentUser.CreateSubKey(subKey);
        }
        else if (keyPath.StartsWith("HKLM"))
        {
            var subKey = keyPath.Replace("HKLM\\", "");
            Registry.LocalMachine.CreateSubKey(subKey);
        }
    }

    /// <summary>
    /// Returns a writable wrapped key that the caller must dispose. Returns null for any hive other
    /// than HKCU or HKLM.
    /// </summary>
    public IRegistryKey? CreateSubKey(string keyPath)
    {
        if (keyPath.StartsWith("HKCU"))
        {
            var subKey = keyPath.Replace("HKCU\\", "");
            var key = Registry.CurrentUser.CreateSubKey(subKey);
            return key != null ? new RegistryKeyWrapper(key) : null;
        }
        if (keyPath.StartsWith("HKLM"))
        {
            var subKey = keyPath.Replace("HKLM\\", "");
            var key = Registry.LocalMachine.CreateSubKey(subKey);
            return key != null ? new RegistryKeyWrapper(key) : null;
        }
        return null;
    }

    /// <summary>
    /// writable is passed through unchanged, so a caller passing false gets a read-only key, and
    /// SetValue on it throws.
    /// </summary>
    public IRegistryKey? OpenSubKey(string path, bool writable)
    {
        if (path.StartsWith("HKCU"))
        {
            var subKey = path.Replace("HKCU\\", "");
            var key = Registry.CurrentUser.OpenSubKey(subKey, writable);
            return key != null ? new RegistryKeyWrapper(key) : null;
        }
        if (path.StartsWith("HKLM"))
        {
            var subKey = path.Replace("HKLM\\", "");
            var key = Registry.LocalMachine.OpenSubKey(subKey, writable);
            return key != null ? new RegistryKeyWrapper(key) : null;
        }
        if (path.StartsWith("HKEY_USERS"))
        {
            var subKey = path.Replace("HKEY_USERS\\", "");
            var key = Registry.Users.OpenSubKey(subKey, writable);
            return key != null ? new RegistryKeyWrapper(key) : null;
        }
        return null;
    }

    /// <summary>
    /// throwOnMissingSubKey is false, so deleting a key that does not exist does nothing. Otherwise
    /// the key and everything beneath it are removed.
    /// </summary>
    public void DeleteSubKeyTree(string path)
    {
        if (path.StartsWith("HKCU"))
        {
            var subKey = path.Replace("HKCU\\", "");
            Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
        }
        else if (path.StartsWith("HKLM"))
        {
            var subKey = path.Replace("HKLM\\", "");
            Registry.LocalMachine.DeleteSubKeyTree(subKey, false);
        }
        else if (path.StartsWith("HKEY_USERS"))
        {
            var subKey = path.Replace("HKEY_USERS\\", "");
            Registry.Users.DeleteSubKeyTree(subKey, false);
        }
    }

    /// <summary>
    /// A key that cannot be opened yields an empty array instead of null, so callers can enumerate
    /// the result without a null check.
    /// </summary>
    public string[] GetSubKeyNames(string path)
    {
        if (path.StartsWith("HKCU"))
        {
            var subKey = path.Replace("HKCU\\", "");
            using var key = Registry.CurrentUser.OpenSubKey(subKey);
            return key?.GetSubKeyNames() ?? Array.Empty<string>();
        }
        if (path.StartsWith("HKLM"))
        {
            var subKey = path.Replace("HKLM\\", "");
            using var key = Registry.LocalMachine.OpenSubKey(subKey);
            return key?.GetSubKeyNames() ?? Array.Empty<string>();
        }
        if (path.StartsWith("HKEY_USERS"))
        {
            // "HKEY_USERS\" opens the hive root itself, listing one subkey per loaded user hive.
            var subKey = path.Replace("HKEY_USERS\\", "");
            using var key = Registry.Users.OpenSubKey(subKey);
            return key?.GetSubKeyNames() ?? Array.Empty<string>();
        }
        return Array.Empty<string>();
    }

    /// <summary>
    /// Returns the raw object, unlike GetValue, so a DWORD stays an int. The lookup goes through
    /// RegistryHelperUtils and is therefore limited to HKLM and HKCU.
    /// </summary>
    public object? GetRegistryValue(string keyPath, string valueName)
    {
        using var key = RegistryHelperUtils.OpenRegistryKey(keyPath, false);
        return key?.GetValue(valueName);
    }

    /// <summary>
    /// Returns true after a delete under HKCU or HKLM, including when the key was already absent,
    /// because a missing key is not an error. Returns false for other hives, or when the delete
    /// throws, in which case the message is written to the console.
    /// </summary>
    public bool DeleteRegistryKey(string path)
    {
        try
        {
            if (path.StartsWith("HKCU"))
            {
                var subKey = path.Replace("HKCU\\", "");
                Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
                return true;
            }
            if (path.StartsWith("HKLM"))
            {
                var subKey = path.Replace("HKLM\\", "");
                Registry.LocalMachine.DeleteSubKeyTree(subKey, false);
                return true;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to delete registry key '{path}': {ex.Message}");
        }
        return false;
    }

    /// <summary>
    /// Returns an empty array for a missing key or an unsupported hive. A default value that is set
    /// appears as an empty name.
    /// </summary>
    public string[] GetValueNames(string keyPath)
    {
        using var key = RegistryHelperUtils.OpenRegistryKey(keyPath, false);
        return key?.GetValueNames() ?? Array.Empty<string>();
    }

    /// <summary>
    /// The key is opened writable because DeleteValue needs write access. Passing false to
    /// DeleteValue means a missing value does not throw, and a missing key skips the call entirely.
    /// </summary>
    public void DeleteRegistryValue(string keyPath, string valueName)
    {
        using var key = RegistryHelperUtils.OpenRegistryKey(keyPath, true);
        key?.DeleteValue(valueName, false);
    }
}
