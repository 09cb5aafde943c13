/*
 * Callback reading a settings string by section and name, with no drive context.
 */
namespace Lanlalor.Providers.Types
{
    public delegate string GetSettingsValueDelegate(string section, string name);
}
