using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace Priverio.Common.Config.Interfaces;

/// <summary>
/// Loads the add-ins' config (defaults, HKLM overrides, %variable% expansion) and hands out the VDI
/// helper and application paths built on it.
/// </summary>
public interface IConfigService
{
    IConfig LoadConfig(string configPath);
    IVDIHelper GetVDIHelper(bool isWindowsServer);
    IApplicationPaths GetApplicationPaths(IRegistryKeyHelper registry, string sessionId);
    string PrintFeatureToggles(IConfig config);
    string PrintNonDefaultValues(IConfig config);
    IConfig DefaultConfig();
    void LoadConfigRegistryOverride(IConfig config);
}
