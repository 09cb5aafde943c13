/*
 * Holds the effective config, which InitConfig builds in three steps. It loads JSON from a file or
 * falls back to defaults, applies registry overrides to properties marked ConfigRegistryOverride,
 * then expands environment variables in string properties marked ConfigEnvironmentVariables. Both
 * passes and the two debugging printers find properties by reflecting over the IConfig interface.
 * The attributes must therefore sit on the interface members, and only properties declared
 * directly on IConfig are seen. Each Load*RegistryOverride helper takes the current value as
 * fallback and returns it whenever the registry has nothing usable.
 */
using PRIVERIO.Generated.Config;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;
using WELTERIA.PRIVERIO.RegistryHelper;
using System.Reflection;
using System;
using PRIVERIO.Client.CommonServices.Interfaces;
using System.Linq;
using PRIVERIO.Client.Common.Helpers;
using System.Collections.Generic;

namespace PRIVERIO.Client.CommonServices.Implementations;

public class ConfigService : IConfigService
{
    /// <summary>
    /// Null until InitConfig runs; the print methods read it by reflection and fail before then.
    /// </summary>
    public IConfig Config { get; private set; }
    public readonly IRegistryKeyHelper _registryKeyHelper;

    public ConfigService(IRegistryKeyHelper registryKeyHelper)
    {
        _registryKeyHelper = registryKeyHelper;
    }

    public void InitConfig(string configPath)
    {
        try
        {
            // Any exception while reading falls back to defaults. The defaults are already
            // expanded, and expansion runs again below.
            Config = JsonHelper.ReadExternalJsonFile<Config>(configPath);
        }
        catch (System.Exception)
        {
            Config = DefaultConfig();
        }

        // Overrides are applied before expansion, so registry strings may use environment
        // variables too. Exceptions from either step are not caught here and leave Config partly
        // updated.
        LoadConfigRegistryOverride();
        ExpandConfigVariables(Config);
    }

    // ============================================================
    // Feature Toggle and config value debugging helpers
    public string PrintFeatureToggles()
    {

        var properties = typeof(IConfig).GetProperties(
            BindingFlags.Public | BindingFlags.Instance);

        var toggles = new List<string>();

        foreach (var prop in properties)
        {
            if (prop.IsDefined(typeof(ConfigFeatureToggle)))
            {
                var value = prop.GetValue(Config);
                // True booleans are listed by name alone and false ones are left out. Other types
                // show their value, e.g. "[FeatureA, RetryCount(3)]".
                if (prop.PropertyType == typeof(bool) && (bool)value)
                {
                    toggles.Add(prop.Name);
                }
                else if (prop.PropertyType != typeof(bool))
                {
                    toggles.Add($"{prop.Name}({value})");
                }
            }
        }

        return "[" + string.Join(", ", toggles) + "]";


    }

    public string PrintNonDefaultValues()
    {
        var defaultConfig = this.DefaultConfig();

        var properties = typeof(IConfig).GetProperties(
            BindingFlags.Public | BindingFlags.Instance);

        var values = new List<string>();

        foreach (var prop in properties)
        {
            var value = prop.GetValue(Config);
            var dflt = prop.GetValue(defaultConfig);

            // Compares against a newly built, expanded default config using object.Equals, and
            // returns an empty string when nothing differs.
            if (!object.Equals(value, dflt))
            {
                values.Add($"{prop.Name} = {value}");
            }
        }
        return string.Join("\n", values);
    }

    private Config DefaultConfig()
    {
        var config = new Config();
        ExpandConfigVariables(config);
        return config;
    }
    

    // ============================================================
    // Get overrides from registry
    private string LoadStringRegistryOverride(string key, string? fallback)
    {
        var registryValue = _registryKeyHelper.GetStringValue(key);
        // An empty registry string counts as absent, so the registry cannot override a value to
        // empty.
        if (!string.IsNullOrEmpty(registryValue)) return registryValue;

        return fallback;
    }

    private bool LoadBoolRegistryOverride(string key, bool fallback)
    {
        // supports both bool or 1/0 style flags
        var boolStrOverride = _registryKeyHelper.GetStringValue(key);
        // A string that is not "true" or "false" (case-insensitive) gives the fallback without
        // trying the integer read. The integer is tried only when the string read yields null, and
        // any nonzero integer means true.
        if (boolStrOverride != null)
        {
            return bool.TryParse(boolStrOverride, out var r) ? r : fallback;
        }
        else
        {
            var intBoolOverride = _registryKeyHelper.GetIntegerValue(key);
            if (intBoolOverride.HasValue)
            {
                return Convert.ToBoolean(intBoolOverride);
            }
        }

        return fallback;
    }

    private long LoadIntegerRegistryOverride(string key, long fallback)
    {
        var registryValue = _registryKeyHelper.GetIntegerValue(key);
        return registryValue ?? fallback;
    }

    private object? LoadEnumRegistryOverride(Type type, string key, object? fallback)
    {
        // No support for integer based enumeration overrides, use the string only
        var registryValue = _registryKeyHelper.GetStringValue(key);

        if (registryValue != null)
        {
            // Enum.Parse is case-sensitive here and also accepts a comma-separated list of names
            // or a numeric string.
            var (success, result) = TryParseEnum(type, registryValue);
            return success ? result : fallback;
        }
        else
        {
            return fallback;
        }
    }

    private object? LoadFlagRegistryOverride(Type type, string key, object? fallback)
    {
        var registryValue = _registryKeyHelper.GetStringValue(key);

        if (registryValue != null)
        {
            // Handle multiple value overrides like Foo|Bar or Foo,Bar
            var values = registryValue.Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);

            int combinedValue = 0;
            foreach (var val in values)
            {
                var (success, result) = TryParseEnum(type, val);
                if (success)
                {
                    // The unboxing cast to int assumes the enum's underlying type is int.
                    combinedValue = combinedValue | (int)result;
                }
                else
                {
                    return fallback;
                }
            }
            return Enum.ToObject(type, combinedValue);
        }
        else
        {
            return fallback;
        }
    }

    /// <summary>
    /// Catches every exception from Enum.Parse, such as an unknown name or a non-enum type, and
    /// reports it as (false, null).
    /// </summary>
    private (bool, object?) TryParseEnum(Type type, string value)
    {
        try
        {
            var result = Enum.Parse(type, value);
            return (true, result);
        }
        // Catch both enumeration and invalid types
        catch
        {
            return (false, null);
        }
    }

    private bool IsFlagsEnum(Type t)
    {
        var attr = t.GetCustomAttributes(typeof(FlagsAttribute), true).FirstOrDefault();
        return attr != null;
    }

    private void LoadConfigRegistryOverride()
    {
        var properties = typeof(IConfig).GetProperties(
            BindingFlags.Public | BindingFlags.Instance);

        foreach (var prop in properties)
        {
            // The registry value name looked up is the property name itself.
            if (prop.IsDefined(typeof(ConfigRegistryOverride)))
            {
                // if the configured custom attribute ConfigRegistryOverride is found
                // check the registry for the corresponding config value override

                var value = prop.GetValue(Config);

                if (prop.PropertyType == typeof(bool))
                {
                    prop.SetValue(Config, LoadBoolRegistryOverride(prop.Name, (bool)value));
                }
                else if (prop.PropertyType == typeof(string))
                {
                    prop.SetValue(Config, LoadStringRegistryOverride(prop.Name, (string)value));
                }
                else if (prop.PropertyType == typeof(uint))
                {
                    // A registry or current value outside the uint range makes Convert.ToUInt32
                    // throw OverflowException, which escapes InitConfig.
                    prop.SetValue(Config, Convert.ToUInt32(LoadIntegerRegistryOverride(prop.Name, Convert.ToInt64(value))));
                }
                else if (prop.PropertyType == typeof(ulong))
                {
                    // The fallback goes through Convert.ToInt64, which holds any value taken from the
                    // long policy setting. The registry supplies at most an int value.
                    prop.SetValue(Config, Convert.ToUInt64(LoadIntegerRegistryOverride(prop.Name, Convert.ToInt64(value))));
                }
                else if (prop.PropertyType.IsEnum && !IsFlagsEnum(prop.PropertyType))
                {
                    prop.SetValue(Config, LoadEnumRegistryOverride(prop.PropertyType, prop.Name, value));
                }
                else if (prop.PropertyType.IsEnum && IsFlagsEnum(prop.PropertyType))
                {
                    prop.SetValue(Config, LoadFlagRegistryOverride(prop.PropertyType, prop.Name, value));
                }
                else
                {
                    // A marked property of any other type aborts the pass with this exception,
                    // after earlier properties have already been overridden.
                    throw new NotSupportedException($"Registry override is not supported for property {prop.Name} of type {prop.PropertyType}");
                }

            }
        }
    }

    /// <summary>
    /// Expand all string properties with attribute '[ConfigEnvironmentVariables]' path to environment variables
    /// </summary>
    /// <param name="config"></param>

    private void ExpandConfigVariables(IConfig config)
    {
        var properties = typeof(IConfig).GetProperties(
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

        foreach (var prop in properties)
        {
            if (prop.IsDefined(typeof(ConfigEnvironmentVariables)))
            {
                if (prop.PropertyType == typeof(string))
                {
                    string value = (string)prop.GetValue(config);
                    // Since this is a string, we know it's nullable and thus should allow non-value types
                    string? res = Environment.ExpandEnvironmentVariables(value);

                    // Unknown variables stay as written, so "%NOSUCHVAR%\x" is unchanged while
                    // "%TEMP%\x" becomes the temp folder path. A null value makes
                    // ExpandEnvironmentVariables throw ArgumentNullException.
                    prop.SetValue(config, res);
                }
                else
                {
                    throw new NotSupportedException($"Environment variables are not supported for property {prop.Name} of type {prop.PropertyType}");
                }
            }
        }
    }


}
