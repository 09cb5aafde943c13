/*
 * Produces a temporary config file that layers cleanup-policy settings over a base config file.
 * Construction reserves a new unique temp folder and fixes the output path.
 * AppendCleanupPolicyToConfigAsync copies the policy values onto the shared IConfig, serialises
 * only the properties that differ from a new Config, reads the base JSON file, merges the two and
 * writes the result to that path. CleanupConfig removes the whole temp folder afterwards, and
 * failures at each step are logged rather than thrown.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Options;
using WELTERIA.PRIVERIO.Logger;
using Renrolor.Platform.Exceptions;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Generated.Config;
using System.Reflection;
using PRIVERIO.Client.Common.Extensions;

namespace PRIVERIO.Client.CommonServices.Implementations;

public class ConfigGeneratorService : IConfigGeneratorService
{
    private readonly ILog _logger;
    private readonly IConfig _config;

    private readonly IPolicyService _policyService;
    private readonly ConfigGeneratorOptions _options;

    private readonly string _tempConfigFilePath;
    /// <summary>
    /// The path is fixed in the constructor. The file exists only after
    /// AppendCleanupPolicyToConfigAsync has written it, and only until CleanupConfig removes its
    /// folder.
    /// </summary>
    public string GetTempConfigFilePath => _tempConfigFilePath;

    //Used to generate and merge a cleanup policy into a new temp config file
    public ConfigGeneratorService(IPolicyService policyService, IConfig config, IOptions<ConfigGeneratorOptions> options, ILog logger)
    {
        _policyService = policyService;

        _logger = new LogWithContext(logger,
            new LogContext
            {
                Category = "Config"
            });
        _options = options.Value;

        _config = config;

        // Each instance gets its own new folder, and the process id in the file name keeps names
        // apart between processes. For example, prefix "cfg", id 42 and suffix ".json" give
        // "cfg_42.json".
        var uniqueTemp = FileSystemHelper.CreateNewUniqueFolder(Path.Combine(FileSystemHelper.GetTempFolderPath(), "PRIVERIOConfigTemp"));
        var uniqueFileID = _options.OutputConfigFilePrefix + "_" + _options.CurrentProcessId + _options.OutputConfigFileSuffix;

        _tempConfigFilePath = Path.Combine(uniqueTemp, uniqueFileID);
    }

    #region AppendConfig

    public async Task AppendCleanupPolicyToConfigAsync()
    {
        try
        {
            // The policy values are written into the injected IConfig itself, so other holders of
            // that instance see them too. This must run before serialising so that the values
            // count as non-default.
            SetCleanupPolicyOnConfig();

            JsonNode configJson = SerialiseConfig();

            var existingConfig = await ReadConfigIfExistsAsync();

            //If existing config is null, we will use an empty object as base
            existingConfig ??= new JsonObject();

            var finalJson = existingConfig;
            // If serialising failed and returned null, this check skips the merge and the base
            // config is written unchanged.
            if (configJson is JsonObject cleanedConfigJson)
            {
                // The cast throws when the base file holds JSON that is not an object, such as an
                // array. The outer catch logs it and no file is written.
                MergeJsonObject((JsonObject)finalJson, cleanedConfigJson);
            }

            _logger.WriteTrace("AppendConfigAsync : Write config to " + _tempConfigFilePath);
            await WriteConfigAsync(finalJson);
        }
        catch (Exception ex)
        {
            _logger.WriteError("AppendConfigAsync threw an exception while trying to read and write an update config json: " + ex.Message);
        }
    }

    private JsonNode SerialiseConfig()
    {
        try
        {
            // Each property value is compared with the same-named property of this new instance,
            // so only settings that differ from the built-in defaults reach the JSON.
            var defaultConfig = new Config();

            //Serialise Config ignoring all default values
            var jsonOptions = new JsonSerializerOptions
            {
                TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver
                {
                    Modifiers =
                    {
                        (System.Text.Json.Serialization.Metadata.JsonTypeInfo jsonTypeInfo) =>
                        {
                            foreach (var prop in jsonTypeInfo.Properties)
                            {
                                prop.ShouldSerialize = (containingObject, propertyValue) =>
                                {
                                    var defaultPropValue = defaultConfig.GetType()?.GetProperty(prop.Name)?.GetValue(defaultConfig);

                                    if (propertyValue == null)
                                        return false;

                                    // Null values are always skipped. Because the comparison uses
                                    // Equals, a reference-typed value without its own Equals
                                    // counts as different from a separate default instance.
                                    return !(propertyValue.Equals(defaultPropValue)); // Skip default values
                                };
                            }
                        }
                    }
                }
            };

            return JsonSerializer.SerializeToNode(_config, jsonOptions);
        }
        catch (Exception ex)
        {
            _logger.WriteError("SerialiseConfig, an exception was thrown seralising the Config given, " + ex.Message);
        }

        return null;
    }

    //Sets the appropiate config settings from the cleanup policy
    private void SetCleanupPolicyOnConfig()
    {
        var cleanupPolicy = _policyService.CleanupPolicy;

        // With no policy, or a policy without data, the config keeps its current values and is
        // written as it stands.
        if (cleanupPolicy == null || cleanupPolicy.PolicyData == null || cleanupPolicy.PolicyData.Data == null) return;

        _config.DatabaseDefragmentationOnStartup = cleanupPolicy.PolicyData.Data.DatabaseDefragOnStartup;

        _config.FileCacheQuotaBytes = cleanupPolicy.PolicyData.Data.FileCacheQuotaBytes.SafeToUlong();
       
        _config.FileCacheMaxLifetimeSecs = cleanupPolicy.PolicyData.Data.FileCacheMaxLifetimeSeconds.SafeToUint();
       
        _config.FileCacheMinLifetimeSecs = cleanupPolicy.PolicyData.Data.FileCacheMinLifetimeSeconds.SafeToUint();

        _config.DatabaseNodesMaxLifetimeSecs = cleanupPolicy.PolicyData.Data.DatabaseNodesMaxLifetimeSeconds.SafeToUint();
       
        _config.DatabaseNodesMinLifetimeSecs = cleanupPolicy.PolicyData.Data.DatabaseNodesMinLifetimeSeconds.SafeToUint();
        
        _config.DatabaseMaxNodesPerEndpoint = cleanupPolicy.PolicyData.Data.DatabaseMaxNodesPerEndpoint.SafeToUint();
    }

    /// <summary>
    /// Merges source into target in place. Keys only in target are kept, keys only in source are
    /// added, and nested objects are merged key by key. Any other clash takes the source value
    /// unless DevelopmentConfigGeneratorPrioritiseLocalConfig is set. For example, target
    /// {"A":1,"B":{"C":2}} and source {"A":5,"B":{"D":3}} give {"A":5,"B":{"C":2,"D":3}}, or A
    /// stays 1 with the flag set.
    /// </summary>
    private void MergeJsonObject(JsonObject target, JsonObject source)
    {
        foreach (var (key, sourceValue) in source)
        {
            if (!target.ContainsKey(key))
            {
                // If key doesn't exist in the existing json, we just add it from source
                target[key] = sourceValue?.DeepClone();
            }
            else
            {
                // If the key exists already in the target config, we check if it's being replaced by a JsonObject
                if (target[key] is JsonObject targetObj && sourceValue is JsonObject sourceObj)
                {
                    // if this is also a JsonObject, we recursively call merge on them
                    MergeJsonObject(targetObj, sourceObj);
                }
                else
                {
                    if (!_config.DevelopmentConfigGeneratorPrioritiseLocalConfig)
                    {
                        // otherwise we replace it with the source content
                        target[key] = sourceValue?.DeepClone();
                    }
                }
            }
        }
    }

    private async Task WriteConfigAsync(JsonNode config)
    {
        try
        {
            await File.WriteAllTextAsync(_tempConfigFilePath, config.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));

            _logger.WriteDebug("WriteConfigAsync, Appended config written at: " + _tempConfigFilePath);
        }
        catch (Exception ex)
        {
            _logger.WriteError("WriteConfigAsync threw an exception writing the appended config.json: " + ex.Message);
        }
    }

    private async Task<JsonNode> ReadConfigIfExistsAsync()
    {
        try
        {
            // A missing, unreadable or unparseable base file yields null, which the caller
            // replaces with an empty object.
            if (!File.Exists(_options.BaseConfigFile)) return null;

            return JsonNode.Parse(await File.ReadAllTextAsync(_options.BaseConfigFile));
        }
        catch (Exception ex)
        {
            _logger.WriteError("ReadConfigIfExistsAsync threw an exception reading the existing config file: " + ex.Message);
        }

        return null;
    }
    #endregion AppendConfig

    #region Cleanup
    public void CleanupConfig()
    {
        try
        {
            // Deletes the whole unique folder made in the constructor, not only the file. Errors
            // are logged at debug level only.
            FileSystemHelper.DeleteFolderRecursively(Path.GetDirectoryName(_tempConfigFilePath));

            _logger.WriteDebug("CleanupConfig, Delete config at: " + _tempConfigFilePath);
        }
        catch (Exception ex)
        {
            _logger.WriteDebug("CleanupConfig, there was an exception removing the temp config file, " + ex.Message);
        }
    }
    #endregion
}
