/*
 * Reads the side-by-side install records from HKLM through IRegistryKeyOperations. PrimaryVersion
 * comes from RegistryKeyHelper's product key, and the list of versions from its Installs sub key.
 * Names that Version.TryParse rejects are dropped without any report.
 */
using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    public class RegistryVersionHelper : IRegistryVersionHelper
    {
        private const string PrimaryVersionValueName = "PrimaryVersion";
        private const string InstallsKeyPath = RegistryKeyHelper.ProductRootPath + @"\Installs";

        private readonly IRegistryKeyOperations _registryKeyOperations;

        public RegistryVersionHelper(IRegistryKeyOperations registryKeyOperations)
        {
            _registryKeyOperations = registryKeyOperations;
        }

        public Version? GetPrimaryVersion()
        {
            var primaryVersion = _registryKeyOperations.RetrieveRegValue(RegistryHive.LocalMachine,
                RegistryKeyHelper.ProductRootPath, PrimaryVersionValueName) as string;
            // Version.TryParse needs two to four numeric parts: "2.5.1" parses, while "2" and
            // "v2.5" give null.
            return Version.TryParse(primaryVersion, out var version) ? version : null;
        }

        public IReadOnlyList<InstalledVersion> GetAllVersions()
        {
            var versions = new List<InstalledVersion>();
            foreach (var subKeyName in _registryKeyOperations.GetSubKeyNames(RegistryHive.LocalMachine, InstallsKeyPath))
            {
                if (Version.TryParse(subKeyName, out var version))
                {
                    versions.Add(new InstalledVersion(version));
                }
            }

            return versions;
        }

        public string GetVersionSubKey(string version)
        {
            // The version string is appended as given, without checking that it parses or that the
            // key exists.
            return InstallsKeyPath + @"\" + version;
        }
    }
}
