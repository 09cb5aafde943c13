/*
 * Access to configuration, settings and per-drive cached values. Its methods match the GetConfig,
 * settings and cache delegate signatures one to one, so each method can back one delegate.
 */
namespace Lanlalor.Providers.Types
{
    public interface IConfigProvider
    {
        Config GetConfig();

        string GetSettingsValue(string section, string name);
        void SetSettingsValue(string section, string name, string value);

        string GetCacheValue(CloudDriveContext context, string category, string name);
        void SetCacheValue(CloudDriveContext context, string category, string name, string value);
        void DeleteCacheValue(CloudDriveContext context, string category, string name);
    }
}
