/* Logic Summary:
 * LoadConfig() loads the configuration from the given path, applying registry overrides and expanding environment variables.
 * GetVDIHelper() creates the VDIHelper only when the config is available and VDIHelper doesn't exist yet.
 * GetApplicationPaths() creates the ApplicationPaths only when config and VDIHelper are available and ApplicationPaths doesn't exist yet.
 */

using Microsoft.Win32;
using System.Reflection;
using Priverio.Common.Helpers;
using WELTERIA.PRIVERIO.RegistryHelper;
using PRIVERIO.Generated.Config;
using Priverio.Common.Config.Interfaces;

namespace Priverio.Common.Config.Implementation;

/// <summary>
/// Caches one config, VDI helper and path set, each created once and then reused.
/// </summary>
public class ConfigService : IConfigService
{
    /// <summary>
    /// Gets the IConfig instance (for internal use only, do not expose externally).
    /// </summary>
    public IConfig _config { get; private set; } = null;
    /// <summary>
    /// Gets the VDIHelper instance (for internal use only, do not expose externally).
    /// </summary>
    public IVDIHelper _vdiHelper { get; private set; }
    /// <summary>
    /// Gets the RegistryKeyHelper instance (for internal use only, do not expose externally).
    /// </summary>
    public IRegistryKeyHelper _registryKeyHelper { get; private set; }
    /// <summary>
    /// Gets the ApplicationPaths instance (for internal use only, do not expose externally).
    /// </summary>
    public IApplicationPaths _applicationPaths { get; private set; }

    public ConfigService(IRegistryKeyHelper registryKeyHelper)
    {
        _registryKeyHelper = registryKeyHelper;
    }

    /// <summary>
    /// Loads configuration from an external JSON file with fallback to defaults.
    /// </summary>
    /// <returns>The loaded configuration object.</returns>
    public IConfig LoadConfig(string configPath)
    {
        // Any read or parse failure quietly falls back to the built-in defaults.
        try
        {
            // Load from configPath
            _config = Priverio.Common.Helpers.JsonHelper.ReadExternalJsonFile<PRIVERIO.Generated.Config.Config>(configPath);
        }
        catch (Exception)
        {
            _config = DefaultConfig();
        }

        // Registry overrides are applied before expansion, so a registry value may contain
        // %variables% that are expanded afterwards.
        LoadConfigRegistryOverride(_config);
        ExpandConfigVariables(_config);

        return _config;
    }


    /// <summary>
    /// Gets the VDI helper instance, creating it if necessary.
    /// </summary>
    /// <param name="isWindowsServer">
    /// Whether this machine is running Windows Server.
    /// </param>
    /// <returns>The VDI helper instance.</returns>
    public IVDIHelper GetVDIHelper(bool isWindowsServer)
    {
        // This returns null until LoadConfig has run, and the isWindowsServer value from the first
        // call is the one kept.
        if (_config != null && _vdiHelper == null)
        {
            _vdiHelper = new VDIHelper(_config, isWindowsServer);
        }

        return _vdiHelper;
    }

    /// <summary>
    /// Gets the application paths instance, creating it if necessary.
    /// </summary>
    /// <param name="registry">The registry key helper used for path overrides.</param>
    /// <param name="sessionId">The session ID to use for path generation.</param>
    /// <returns>The application paths instance.</returns>
    public IApplicationPaths GetApplicationPaths(IRegistryKeyHelper registry, string sessionId)
    {
        // This needs both LoadConfig and GetVDIHelper to have run first, otherwise it returns
        // null, and later arguments are ignored once an instance exists.
        if (_config != null && _vdiHelper != null && _applicationPaths == null)
        {
            _applicationPaths = new ApplicationPaths(_config, _vdiHelper, registry, sessionId);
            _applicationPaths.InitBasePaths();
        }

        return _applicationPaths;
    }

    /// <summary>
    /// Returns a string listing the active feature toggles.
    /// </summary>
    /// <param name="config">The configuration object.</param>
    public string PrintFeatureToggles(PRIVERIO.Generated.Config.IConfig config)
    {
        // Reflection goes over the interface properties, so only members declared on IConfig with
        // the attribute are listed.
        var properties = typeof(PRIVERIO.Generated.Config.IConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        var enabled = new List<string>();
        foreach (var prop in properties)
        {
            var featureAttr = prop.GetCustomAttribute<PRIVERIO.Generated.Config.ConfigFeatureToggle>();
            if (featureAttr != null)
            {
                var value = prop.GetValue(config);
                // Booleans appear by name only when true, and other types always appear with their
                // value, for example "[FeatureX, VDIMode(Auto)]".
                if (prop.PropertyType == typeof(bool) && (bool)value)
                {
                    enabled.Add(prop.Name);
                }
                else if (prop.PropertyType != typeof(bool))
                {
                    enabled.Add($"{prop.Name}({value})");
                }
            }
        }
        return $"[{string.Join(", ", enabled)}]";
    }

    /// <summary>
    /// Returns a string listing all configuration values that differ from the default configuration.
    /// </summary>
    /// <param name="config">The configuration object to compare.</param>
    /// <returns>A log-friendly string of non-default values.</returns>
    public string PrintNonDefaultValues(PRIVERIO.Generated.Config.IConfig config)
    {
        // The comparison is against a fresh default that is already expanded, so an expanded path
        // is not reported as changed.
        PRIVERIO.Generated.Config.IConfig defaultConfig = DefaultConfig();
        var properties = typeof(PRIVERIO.Generated.Config.IConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        var nonDefaultValues = new System.Collections.Generic.List<string>();
        foreach (var prop in properties)
        {
            var value = prop.GetValue(config);
            var defaultValue = prop.GetValue(defaultConfig);
            // Object.Equals compares boxed values, so values of the same type match by value
            // rather than by reference.
            if (!Equals(value, defaultValue))
            {
                nonDefaultValues.Add($"{prop.Name} = {value}");
            }
        }
        return string.Join("\n", nonDefaultValues);
    }

    /// <summary>
    /// Gets the default configuration from the generated code.
    /// </summary>
    /// <returns>The default configuration object.</returns>
    public IConfig DefaultConfig()
    {
        var defaultConfig = new PRIVERIO.Generated.Config.Config();
        // Apply environment variable expansion
        ExpandConfigVariables(defaultConfig);
        
        return defaultConfig;
    }
    #region Private Methods

    private string LoadStringRegistryOverride(string key, string fallback)
    {
        // Check registry LocalMachine first
        var regValue = _registryKeyHelper.GetStringValue(key, KeyLevel.LocalMachine);
        // An empty registry string is ignored, so a string setting cannot be cleared through the
        // registry.
        if (!string.IsNullOrEmpty(regValue))
        {
            return regValue;
        }
        return fallback;
    }
    private bool LoadBoolRegistryOverride(string key, bool fallback)
    {
        // Check registry LocalMachine first
        var regValue = _registryKeyHelper.GetStringValue(key, KeyLevel.LocalMachine);
        // A string that is not "true" or "false" keeps the fallback and does not go on to check
        // for a DWORD.
        if (regValue != null)
            return bool.TryParse(regValue, out var val) ? val : fallback;
        var regInt = _registryKeyHelper.GetIntegerValue(key, KeyLevel.LocalMachine);
        // Any nonzero DWORD counts as true.
        if (regInt != null)
            return Convert.ToBoolean(regInt);
        return fallback;
    }
    private int LoadIntegerRegistryOverride(string key, int fallback)
    {
        // Check registry LocalMachine first
        var regValue = _registryKeyHelper.GetIntegerValue(key, KeyLevel.LocalMachine);
        if (regValue != null)
            return regValue.Value;
        return fallback;
    }
    private object LoadEnumRegistryOverride(Type type, string key, object fallback)
    {
        // Check registry LocalMachine first
        var regValue = _registryKeyHelper.GetStringValue(key, KeyLevel.LocalMachine);
        if (regValue != null)
        {
            var (success, parsedValue) = TryParseEnum(type, regValue);
            return success ? parsedValue : fallback;
        }
        
        return fallback;
    }

    private object LoadFlagRegistryOverride(Type type, string key, object fallback)
    {
        // Check registry LocalMachine first
        var regValue = _registryKeyHelper.GetStringValue(key, KeyLevel.LocalMachine);
        if (regValue != null)
        {
            var flags = 0;
            // Accepts lists such as "A,B" or "A|B", and one bad name rejects the whole value.
            var splitValues = regValue.Split([',', '|'], StringSplitOptions.RemoveEmptyEntries);
            foreach (var value in splitValues)
            {
                var (success, parsedValue) = TryParseEnum(type, value);
                if (success)
                {
                    // This assumes the enum is int-sized, and the combined value is boxed back to
                    // the enum type below.
                    flags |= (int)parsedValue;
                }
                else
                {
                    return fallback;
                }
            }
            return Enum.ToObject(type, flags);
        }
        
        return fallback;
    }

    private (bool success, object value) TryParseEnum(Type type, string value)
    {
        try
        {
            // Enum.Parse is case-sensitive and also accepts numeric strings.
            var result = Enum.Parse(type, value);
            return (true, result);
        }
        catch
        {
            return (false, null);
        }
    }

    private bool IsFlagsEnum(Type t)
    {
        return t.GetCustomAttributes(typeof(FlagsAttribute), true).FirstOrDefault() != null;
    }

    /// <summary>
    /// Sets config properties with registry override.
    /// </summary>
    /// <param name="config">The configuration object to override.</param>
    public void LoadConfigRegistryOverride(IConfig config)
    {
        var properties = typeof(IConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        foreach (var prop in properties)
        {
            var attr = prop.GetCustomAttribute<ConfigRegistryOverride>();
            if (attr != null)
            {
                var currentValue = prop.GetValue(config);

                if (prop.PropertyType == typeof(bool))
                {
                    var bVal = LoadBoolRegistryOverride(prop.Name, (bool)currentValue);
                    prop.SetValue(config, bVal);
                }
                else if (prop.PropertyType == typeof(string))
                {
                    var sVal = LoadStringRegistryOverride(prop.Name, (string)currentValue);
                    prop.SetValue(config, sVal);
                }
                else if (prop.PropertyType == typeof(uint))
                {
                    // Integer overrides are read as int, and the current value is kept when no
                    // registry value exists.
                    var regInt = _registryKeyHelper.GetIntegerValue(prop.Name, KeyLevel.LocalMachine);
                    // A negative DWORD makes Convert.ToUInt32 throw.
                    if (regInt != null)
                        prop.SetValue(config, Convert.ToUInt32(regInt.Value));
                }
                else if (prop.PropertyType == typeof(ulong))
                {
                    var regInt = _registryKeyHelper.GetIntegerValue(prop.Name, KeyLevel.LocalMachine);
                    if (regInt != null)
                        prop.SetValue(config, Convert.ToUInt64(regInt.Value));
                }
                else if (prop.PropertyType.IsEnum && !IsFlagsEnum(prop.PropertyType))
                {
                    var oVal = LoadEnumRegistryOverride(prop.PropertyType, prop.Name, currentValue);
                    prop.SetValue(config, oVal);
                }
                else if (prop.PropertyType.IsEnum && IsFlagsEnum(prop.PropertyType))
                {
                    var oVal = LoadFlagRegistryOverride(prop.PropertyType, prop.Name, currentValue);
                    prop.SetValue(config, oVal);
                }
                else
                {
                    // Putting the attribute on any other property type fails the whole load.
                    throw new NotSupportedException($"Registry override is not supported for property {prop.Name} of type {prop.PropertyType}");
                }
            }
        }
    }
    private void ExpandConfigVariables(IConfig config)
    {
        var properties = typeof(IConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        foreach (var prop in properties)
        {
            var attr = prop.GetCustomAttribute<ConfigEnvironmentVariables>();
            if (attr != null)
            {
                if (prop.PropertyType == typeof(string))
                {
                    var stringValue = (string)prop.GetValue(config);
                    // Only string properties are supported, and a null value makes the expansion
                    // call throw.
                    var expandedValue = Environment.ExpandEnvironmentVariables(stringValue);
                    prop.SetValue(config, expandedValue);
                }
                else
                {
                    throw new NotSupportedException($"Environment variables are not supported for property {prop.Name} of type {prop.PropertyType}");
                }
            }
        }
    }
    #endregion
}
