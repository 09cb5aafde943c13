using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Plain access to any key of the system registry, by hive and full key path.
    /// </summary>
    public interface IRegistryKeyOperations
    {
        /// <summary>
        /// Returns the value as stored (string, int for a DWORD, ...), or null when the key or the
        /// value is missing.
        /// </summary>
        object? RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName);

        /// <summary>
        /// Returns the names of the key's sub keys, or an empty array when the key is missing.
        /// </summary>
        string[] GetSubKeyNames(RegistryHive registryHive, string keyPath);
    }
}
