/*
 * Converts a source drive into the client's drive model by resolving its drive type, keeping a
 * cleaned JSON copy of its settings and building CloudDriveSetting. CloudDriveSetting is a
 * camel-case JSON string merged with the AdditionalDriveProperties for that drive type. The
 * constructor calls HandleDriveTypeSpecifics, which maps the type through GetPriverioDriveType and
 * then calls ModifiedCloudDriveSettings. ApplyDriveSettings can later rebuild CloudDriveSetting
 * from DriveSetting.Data and a given property set, replacing the constructor's value.
 */
using PRIVERIO.Client.Common.Enums;
using BriteNex.Client.Models;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace PRIVERIO.Client.CommonServices.Models;

public class Drive
{
    public Guid Id { get; set; } = Guid.Empty;
    public Guid MappingGroupId { get; set; } = Guid.Empty;
    public string Label { get; set; } = string.Empty;
    public PriverioDriveType DriveType { get; set; }
    public string? DriveLetter { get; set; }
    public List<char>? DriveLetters {  get; set; }
    public DriveSettings DriveSetting { get; set; } = new DriveSettings();
    /// <summary>
    /// Left out when this model is serialized, since it already holds a separate JSON string built
    /// in this class.
    /// </summary>
    [JsonIgnore]
    public string CloudDriveSetting { get; set; } = string.Empty;
    public Guid? BandwidthPolicyId { get; set; }
    public Guid? CleanupPolicyId { get; set; }
    public Guid? FolderRedirectionPolicyId { get; set; }
    public FolderRedirectionPolicy? FolderRedirectionPolicy { get; set; }

    public Drive()
    { }

    public Drive(BriteNex.Client.Models.Drive drive, Dictionary<PriverioDriveType, AdditionalDriveProperties> allDrivesAdditionalSettings)
    {
        Id = drive.Id;
        MappingGroupId = drive.MappingGroupId;
        // A missing letter becomes an empty string, whereas DriveLetters stays null when the
        // source list is null.
        DriveLetter = drive.DriveLetter ?? string.Empty;
        DriveLetters = drive.DriveLetters?.ToList();
        Label = drive.Label;
        BandwidthPolicyId = drive.BandwidthPolicyId;
        CleanupPolicyId = drive.CleanupPolicyId;
        FolderRedirectionPolicyId = drive.FolderRedirectionPolicyId;
        (DriveType, CloudDriveSetting) = HandleDriveTypeSpecifics(drive, allDrivesAdditionalSettings);
        // Only DirectOneDrive drives get a folder redirection policy; for other types it stays
        // null even when the source carries one.
        if (DriveType == PriverioDriveType.DirectOneDrive && drive.FolderRedirectionPolicy != null)
        {
            FolderRedirectionPolicy = new FolderRedirectionPolicy(drive.FolderRedirectionPolicy);
        }
    }

    private (PriverioDriveType driveType, string cloudDriveSetting) HandleDriveTypeSpecifics(BriteNex.Client.Models.Drive drive, Dictionary<PriverioDriveType, AdditionalDriveProperties> allDrivesAdditionalSettings)
    {
        // A drive with no type is not an error: it becomes Undefined with an empty cloud setting.
        if (drive is null || drive.DriveType == null)
        {
            return (PriverioDriveType.Undefined, string.Empty);
        }

        var driveType = GetPriverioDriveType(drive);
        if (driveType != PriverioDriveType.Undefined)
        {
            var jsonSerializerOptions = new JsonSerializerOptions
            {
                Converters = { new JsonStringEnumConverter() }
            };

            // DriveSetting.Data keeps the serializer's default property names, with enums written
            // as strings, minus the three keys removed below.
            DriveSetting.ModelType = drive.DriveSetting.ModelType;
            DriveSetting.Data = JsonSerializer.SerializeToNode(drive.DriveSetting.Data, jsonSerializerOptions)?.AsObject();
            DriveSetting.Data?.Remove("$type");
            DriveSetting.Data?.Remove("ConcurrencyToken");
            DriveSetting.Data?.Remove("DynamicProperties");
            // A type missing from the dictionary, or a null dictionary, passes null, and the
            // settings JSON is then returned without the merge.
            var cloudDriveSetting = ModifiedCloudDriveSettings(
                allDrivesAdditionalSettings?.GetValueOrDefault(driveType), drive.DriveSetting.Data);
            return (driveType, cloudDriveSetting);
        }

        throw new ArgumentException("Unsupported drive type", nameof(DriveType));
    }

    private PriverioDriveType GetPriverioDriveType(BriteNex.Client.Models.Drive drive)
    {
        // Rebuilt on every call; any source type not listed here maps to Undefined, which makes
        // HandleDriveTypeSpecifics throw.
        Dictionary<BriteNex.Client.Enums.DriveType, PriverioDriveType> driveTypeMapping = new()
        {
            { BriteNex.Client.Enums.DriveType.DirectSharePointSite, PriverioDriveType.DirectSharePointSite },
            { BriteNex.Client.Enums.DriveType.DirectSharedOneDrive, PriverioDriveType.DirectSharedOneDrive },
            { BriteNex.Client.Enums.DriveType.DirectSharePointDocumentLibrary, PriverioDriveType.DirectSharePointDocumentLibrary },
            { BriteNex.Client.Enums.DriveType.DirectOneDrive, PriverioDriveType.DirectOneDrive },
            { BriteNex.Client.Enums.DriveType.DynamicCustom, PriverioDriveType.DynamicCustom },
            { BriteNex.Client.Enums.DriveType.DynamicMicrosoftTeams, PriverioDriveType.DynamicMicrosoftTeams },
            { BriteNex.Client.Enums.DriveType.DynamicOneDriveShortcuts, PriverioDriveType.DynamicOneDriveShortcuts },
            { BriteNex.Client.Enums.DriveType.DynamicSharePointSites, PriverioDriveType.DynamicSharePointSites },
        };

        if (driveTypeMapping.TryGetValue(drive.DriveType, out var priverioDriveType))
        {
            return priverioDriveType;
        }
        else
        {
            return PriverioDriveType.Undefined;
        }
    }

    /// <summary>
    /// Serializes the settings with camel-case names and string enums. When extra properties are
    /// given, it renames the lifetime key, adds site exclusions and sets providerCacheTypes before
    /// returning the JSON text.
    /// </summary>
    private static string ModifiedCloudDriveSettings(AdditionalDriveProperties? additionalDriveProperties, PriverioDynamicDriveSettingData driveSettingData)
    {
        var jsonSerializerOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase, 
            Converters = { new JsonStringEnumConverter() }
        };
        var driveSettingDataJson = JsonSerializer.SerializeToNode(driveSettingData, jsonSerializerOptions)?.AsObject();
        if (driveSettingDataJson is null)
        {
            throw new ArgumentException("Unable to serialize drive setting data");
        }

        if (additionalDriveProperties != null)
        {
            // The new key wins if both exist; e.g. {"cacheLifetimeInSeconds":300} becomes
            // {"deltaCacheInstanceLifetimeInSeconds":300}, and a non-numeric value leaves both
            // keys as they are.
            var cachedLifetime = driveSettingDataJson["deltaCacheInstanceLifetimeInSeconds"] ?? driveSettingDataJson["cacheLifetimeInSeconds"];
            if (cachedLifetime != null && cachedLifetime.GetValueKind() == JsonValueKind.Number)
            {
                driveSettingDataJson["deltaCacheInstanceLifetimeInSeconds"] = cachedLifetime.GetValue<int>();
                driveSettingDataJson.Remove("cacheLifetimeInSeconds");
            }
            // An empty exclusion list adds no key, so any siteExclusions already in the settings
            // JSON stays.
            if (additionalDriveProperties.SiteExclusions.Count > 0)
            {
                driveSettingDataJson["siteExclusions"] = JsonSerializer.SerializeToNode(additionalDriveProperties.SiteExclusions, jsonSerializerOptions);
            }
            // Always written, as the enum member name, even when the settings JSON already has
            // this key.
            driveSettingDataJson["providerCacheTypes"] = additionalDriveProperties.ProviderCacheTypes.ToString();
        }

        return driveSettingDataJson.ToJsonString();
    }

    /// <summary>
    /// Rebuilds CloudDriveSetting as a flat JSON object. It starts from the given properties
    /// serialized under their property names, then copies every non-null entry of DriveSetting.Data
    /// under a lowercased key; null entries are skipped.
    /// </summary>
    public void ApplyDriveSettings(AdditionalDriveProperties? additionalDriveProperties)
    {
        var additionalDrivePropertiesDict = new Dictionary<string, object>();
        var jsonSerializerOptions = new JsonSerializerOptions
        {
            Converters = { new JsonStringEnumConverter() }
        };
        if (additionalDriveProperties != null)
        {
            var additionalDrivePropertiesJson = JsonSerializer.Serialize(additionalDriveProperties, jsonSerializerOptions);
            additionalDrivePropertiesDict = JsonSerializer.Deserialize<Dictionary<string, object>>(additionalDrivePropertiesJson, jsonSerializerOptions);
        }

        var driveSettingsDict = JsonSerializer.Deserialize<Dictionary<string, object>>(JsonSerializer.Serialize(DriveSetting.Data), jsonSerializerOptions);
        foreach (var key in driveSettingsDict.Keys)
        {
            if (driveSettingsDict[key] != null)
            {
                // The lifetime setting is renamed, e.g. CacheLifetimeInSeconds 300 becomes
                // deltacacheinstancelifetimeinseconds 300, in line with the rename in
                // ModifiedCloudDriveSettings.
                if (key == "CacheLifetimeInSeconds")
                {
                    additionalDrivePropertiesDict["deltacacheinstancelifetimeinseconds"] = driveSettingsDict[key];
                    continue;
                }

                additionalDrivePropertiesDict[key.ToLower()] = driveSettingsDict[key];
            }
        }

        // Serialized with default options; the result replaces the string built in the
        // constructor.
        CloudDriveSetting = JsonSerializer.Serialize(additionalDrivePropertiesDict);
    }
}
