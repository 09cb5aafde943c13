/*
 * Reads string values from HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER, opening the key read-only for
 * each call.
 */
using Microsoft.Win32;

namespace CustomActions.TelmeMexFsp
{
    public class RegistryAccessor : IRegistryAccessor
    {
        public string GetHklmValue(string keyPath, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                // Yields null when the key or value is missing or the value is not a string, such
                // as a DWORD.
                return key?.GetValue(valueName) as string;
            }
        }

        public string GetHkcuValue(string keyPath, string valueName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                return key?.GetValue(valueName) as string;
            }
        }
    }
}
