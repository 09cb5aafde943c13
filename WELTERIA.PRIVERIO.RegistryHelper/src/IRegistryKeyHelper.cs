using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Reads and writes the values of one product key (for example
    /// SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper) and of the sub keys below it.
    /// </summary>
    public interface IRegistryKeyHelper
    {
        /// <summary>
        /// Access to keys outside the product key.
        /// </summary>
        IRegistryKeyOperations SystemRegistry { get; }

        /// <summary>
        /// Reads a string value of the product key; null when it is missing or not a string.
        /// </summary>
        string? GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null);

        /// <summary>
        /// Reads a string value of a sub key of the product key (the product key itself for a null or
        /// empty sub key); null when it is missing or not a string.
        /// </summary>
        string? GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global,
            RegistryHive? overrideRegistryHive = null);

        /// <summary>
        /// Reads a DWORD value of the product key; null when it is missing or not a DWORD.
        /// </summary>
        int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null);

        /// <summary>
        /// Writes a string value to the product key under HKCU; false when the write fails.
        /// </summary>
        bool SetStringValue(string name, string value);

        /// <summary>
        /// Writes a string value to a sub key of the product key under HKCU, creating the key when
        /// needed; false when the write fails.
        /// </summary>
        bool SetStringValue(string subKey, string name, string value);

        /// <summary>
        /// Makes sure a sub key of the product key exists, under HKLM for
        /// <see cref="KeyLevel.LocalMachine"/> and under HKCU otherwise; false when it cannot be
        /// created.
        /// </summary>
        bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User);

        /// <summary>
        /// Deletes a sub key of the product key under HKCU with everything below it; true also when
        /// it was already missing, false when the delete fails.
        /// </summary>
        bool DeleteRegistryKey(string subKey);
    }
}
