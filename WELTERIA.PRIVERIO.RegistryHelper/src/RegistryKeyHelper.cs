/*
 * Reads typed values, and writes string values and keys, under one key path built from a root and
 * an optional sub path. Reads go through the injected IRegistryKeyOperations, while writes, key
 * creation and deletion call RegistryKey directly. ReadValue walks the hives that GetReadHives
 * picks, in order, and ResolveKeyPath decides whether a sub key is relative to the helper's path
 * or, for SpecifiedKey, a full path. Only security, access and I/O exceptions are caught; any
 * other exception propagates to the caller.
 */
using System.Security;
using Microsoft.Win32;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Works on the key rootPath\subPath. Reads follow the <see cref="KeyLevel"/> and return null
    /// when the value cannot be read; writes go to HKCU, where the user may write, and return false
    /// when they fail. Access errors are logged when a log was given.
    /// </summary>
    public class RegistryKeyHelper : IRegistryKeyHelper
    {
        /// <summary>
        /// The product key, used when the helper is built by a service container.
        /// </summary>
        internal const string ProductRootPath = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper";

        /// <summary>
        /// This is null when no log was given; every use is null-conditional, so logging is then
        /// skipped.
        /// </summary>
        private readonly ILog? _log;
        /// <summary>
        /// The path is combined once at construction. Example: root "A\" with sub path "\B" gives
        /// "A\B".
        /// </summary>
        private readonly string _keyPath;

        public IRegistryKeyOperations SystemRegistry { get; }

        public RegistryKeyHelper(ILog? log, string rootPath, string subPath = "")
            : this(log, rootPath, subPath, new RegistryKeyOperations())
        {
        }

        /// <summary>
        /// Works on the product key.
        /// </summary>
        public RegistryKeyHelper(ILog log, IRegistryKeyOperations registryKeyOperations)
            : this(log, ProductRootPath, string.Empty, registryKeyOperations)
        {
        }

        public RegistryKeyHelper(ILog? log, string rootPath, string subPath, IRegistryKeyOperations registryKeyOperations)
        {
            // The log is wrapped so that each message carries the Utils category.
            _log = log is null ? null : new LogWithContext(log, new LogContext { Category = "Utils" });
            _keyPath = CombinePath(rootPath, subPath);
            SystemRegistry = registryKeyOperations;
        }

        public string? GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null)
        {
            // A null sub key makes ResolveKeyPath use the helper's own key, even for SpecifiedKey.
            return ReadValue(null, name, keyLevel, registryHive, typeof(string)) as string;
        }

        public string? GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global,
            RegistryHive? overrideRegistryHive = null)
        {
            return ReadValue(subKey, name, keyLevel, overrideRegistryHive, typeof(string)) as string;
        }

        public int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null)
        {
            // Only a DWORD, which comes back as int, is accepted. A string "5" or a QWORD (a long)
            // is skipped in that hive, so Global can still go on to find a DWORD under HKCU.
            return ReadValue(null, name, keyLevel, registryHive, typeof(int)) as int?;
        }

        public bool SetStringValue(string name, string value)
        {
            return SetStringValue(null, name, value);
        }

        public bool SetStringValue(string subKey, string name, string value)
        {
            // The path is always relative to the helper's key, with no SpecifiedKey form as reads
            // have. CreateSubKey opens an existing key or creates any missing keys along the path.
            var keyPath = CombinePath(_keyPath, subKey);
            try
            {
                using var baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                using var key = baseKey.CreateSubKey(keyPath, true);
                key.SetValue(name, value, RegistryValueKind.String);
                return true;
            }
            catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
            {
                _log?.WriteError($"Cannot write {name} to HKCU\\{keyPath}: {ex.Message}");
                return false;
            }
        }

        public bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User)
        {
            // Every level other than LocalMachine targets HKCU, Global and SpecifiedKey included,
            // though SpecifiedKey still turns subKey into a full path through ResolveKeyPath.
            var hive = keyLevel == KeyLevel.LocalMachine ? RegistryHive.LocalMachine : RegistryHive.CurrentUser;
            var keyPath = ResolveKeyPath(subKey, keyLevel);
            try
            {
                using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
                // An existing key is only opened for reading, so a user without write access to
                // it still gets true.
                using (var existingKey = baseKey.OpenSubKey(keyPath))
                {
                    if (existingKey != null)
                    {
                        return true;
                    }
                }

                using var createdKey = baseKey.CreateSubKey(keyPath, true);
                // A null from CreateSubKey is reported as false, with no log line.
                return createdKey != null;
            }
            catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
            {
                _log?.WriteError($"Cannot create {hive}\\{keyPath}: {ex.Message}");
                return false;
            }
        }

        public bool DeleteRegistryKey(string subKey)
        {
            var keyPath = CombinePath(_keyPath, subKey);
            try
            {
                using var baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                baseKey.DeleteSubKeyTree(keyPath, false);
                return true;
            }
            catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
            {
                _log?.WriteError($"Cannot delete HKCU\\{keyPath}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns the first value of the wanted type found in the hives the level names, in their
        /// order.
        /// </summary>
        private object? ReadValue(string? subKey, string name, KeyLevel keyLevel, RegistryHive? registryHive, Type valueType)
        {
            // The key path is resolved once, and the same path is tried in each hive.
            var keyPath = ResolveKeyPath(subKey, keyLevel);
            foreach (var hive in GetReadHives(keyLevel, registryHive))
            {
                try
                {
                    var value = SystemRegistry.RetrieveRegValue(hive, keyPath, name);
                    // A present value of the wrong type counts as missing, and the loop moves on
                    // to the next hive. Example: Global with a string under HKLM and a DWORD under
                    // HKCU, read as an integer, returns the HKCU DWORD.
                    if (value != null && valueType.IsInstanceOfType(value))
                    {
                        return value;
                    }
                }
                catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
                {
                    // A read error in one hive is logged as a warning and does not stop the next
                    // hive from being tried.
                    _log?.WriteWarning($"Cannot read {name} from {hive}\\{keyPath}: {ex.Message}");
                }
            }

            return null;
        }

        private static RegistryHive[] GetReadHives(KeyLevel keyLevel, RegistryHive? registryHive)
        {
            if (registryHive.HasValue)
            {
                // An explicit hive overrides the level entirely, including the two-hive order of
                // Global.
                return [registryHive.Value];
            }

            // LocalMachine and SpecifiedKey both fall to the default arm and read HKLM only.
            return keyLevel switch
            {
                KeyLevel.Global => [RegistryHive.LocalMachine, RegistryHive.CurrentUser],
                KeyLevel.User => [RegistryHive.CurrentUser],
                _ => [RegistryHive.LocalMachine]
            };
        }

        private string ResolveKeyPath(string? subKey, KeyLevel keyLevel)
        {
            // SpecifiedKey with a null or empty sub key falls back to the helper's key, not the
            // hive root.
            if (keyLevel == KeyLevel.SpecifiedKey && !string.IsNullOrEmpty(subKey))
            {
                return subKey;
            }

            return CombinePath(_keyPath, subKey);
        }

        private static string CombinePath(string path, string? subPath)
        {
            // Backslashes are trimmed on both sides of the join, so "Root\" and "\Sub" give a
            // single separator; a null or empty sub path returns the path unchanged.
            return string.IsNullOrEmpty(subPath) ? path : path.TrimEnd('\\') + "\\" + subPath.TrimStart('\\');
        }
    }
}
