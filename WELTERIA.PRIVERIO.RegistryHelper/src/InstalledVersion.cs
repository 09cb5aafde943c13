namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// One installed side-by-side version, named by its sub key under Installs.
    /// </summary>
    public class InstalledVersion
    {
        public InstalledVersion(Version semanticVersion)
        {
            SemanticVersion = semanticVersion;
        }

        public Version SemanticVersion { get; }
    }
}
