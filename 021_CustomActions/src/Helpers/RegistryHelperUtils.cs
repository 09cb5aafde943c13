/*
 * Opens an HKLM or HKCU key by dropping the first five characters, so "HKLM\SOFTWARE\X" becomes
 * "SOFTWARE\X". Any other prefix returns null. The caller owns the returned key and must dispose
 * it.
 */
using Microsoft.Win32;

namespace CustomActions.Helpers;

internal static class RegistryHelperUtils
{
    public static RegistryKey? OpenRegistryKey(string keyPath, bool writable)
    {
        if (keyPath.StartsWith("HKLM"))
        {
            return Registry.LocalMachine.OpenSubKey(keyPath[5..], writable);
        }
        if (keyPath.StartsWith("HKCU"))
        {
            return Registry.CurrentUser.OpenSubKey(keyPath[5..], writable);
        }
        return null;
    }
}
