/*
 * Data-free markers that ConfigService reads from IConfig properties to drive toggle listing,
 * registry overrides and %variable% expansion.
 */
namespace PRIVERIO.Generated.Config
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigFeatureToggle : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigRegistryOverride : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigEnvironmentVariables : Attribute { }
}
