namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// The side-by-side installs the installer records under HKLM: one sub key per version under
    /// the product key's Installs key, and the PrimaryVersion value naming the one in use.
    /// </summary>
    public interface IRegistryVersionHelper
    {
        /// <summary>
        /// The version named by PrimaryVersion; null when it is missing or not a version.
        /// </summary>
        Version? GetPrimaryVersion();

        /// <summary>
        /// Every Installs sub key whose name is a version, in registry order; others are skipped.
        /// </summary>
        IReadOnlyList<InstalledVersion> GetAllVersions();

        /// <summary>
        /// The full HKLM key path of a version's install record, to read with
        /// <see cref="KeyLevel.SpecifiedKey"/>.
        /// </summary>
        string GetVersionSubKey(string version);
    }
}
