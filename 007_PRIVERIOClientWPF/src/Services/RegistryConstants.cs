/*
 * A registry key path beginning with SOFTWARE, and a value name for an overridden log level.
 */
namespace PRIVERIO.Client.WPF.Services;

public static class RegistryConstants
{
    public const string PRIVERIORegKey = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper";
    public const string OverriddenLogLevelKey = "OverriddenLogLevel";
}
