using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Opens each key read-only in the default registry view of the process and closes it again
    /// before returning.
    /// </summary>
    public class RegistryKeyOperations : IRegistryKeyOperations
    {
        public object? RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName)
        {
            using var baseKey = RegistryKey.OpenBaseKey(registryHive, RegistryView.Default);
            using var key = baseKey.OpenSubKey(keyPath);
            return key?.GetValue(valueName);
        }

        public string[] GetSubKeyNames(RegistryHive registryHive, string keyPath)
        {
            using var baseKey = RegistryKey.OpenBaseKey(registryHive, RegistryView.Default);
            using var key = baseKey.OpenSubKey(keyPath);
            return key?.GetSubKeyNames() ?? Array.Empty<string>();
        }
    }
}
