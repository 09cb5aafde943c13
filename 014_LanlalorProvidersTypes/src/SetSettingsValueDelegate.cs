/*
 * Callback storing a settings string by section and name.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void SetSettingsValueDelegate(string section, string name, string value);
}
