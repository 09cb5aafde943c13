using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class MappingGroupsPatchRequest : IContract
{
    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add(nameof(Name));
        }
    }

    private string _name = string.Empty;

    [Nullable]
    public Guid? CleanupPolicyId
    {
        get => _cleanupPolicyId;
        set
        {
            _cleanupPolicyId = value;
            ChangedProperties.Add(nameof(CleanupPolicyId));
        }
    }

    private Guid? _cleanupPolicyId;

    [Nullable]
    public Guid? BandwidthPolicyId
    {
        get => _bandwidthPolicyId;
        set
        {
            _bandwidthPolicyId = value;
            ChangedProperties.Add(nameof(BandwidthPolicyId));
        }
    }

    private Guid? _bandwidthPolicyId;

    [Nullable]
    public Guid? DriveCollaborationPolicyId
    {
        get => _driveCollaborationPolicyId;
        set
        {
            _driveCollaborationPolicyId = value;
            ChangedProperties.Add(nameof(DriveCollaborationPolicyId));
        }
    }

    private Guid? _driveCollaborationPolicyId;

    [Nullable]
    public Guid? TelemetryPolicyId
    {
        get => _telemetryPolicyId;
        set
        {
            _telemetryPolicyId = value;
            ChangedProperties.Add(nameof(TelemetryPolicyId));
        }
    }

    private Guid? _telemetryPolicyId;

    public bool HasAutoAssignedDriveLetters
    {
        get => _hasAutoAssignedDriveLetters;
        set
        {
            _hasAutoAssignedDriveLetters = value;
            ChangedProperties.Add(nameof(HasAutoAssignedDriveLetters));
        }
    }

    private bool _hasAutoAssignedDriveLetters;

    public bool IsLegacy
    {
        get => _isLegacy;
        set
        {
            _isLegacy = value;
            ChangedProperties.Add(nameof(IsLegacy));
        }
    }

    private bool _isLegacy;

    [Nullable]
    public string? LegacyLicenseKey
    {
        get => _legacyLicenseKey;
        set
        {
            _legacyLicenseKey = value;
            ChangedProperties.Add(nameof(LegacyLicenseKey));
        }
    }

    private string? _legacyLicenseKey;

    [Nullable]
    public string? LegacySpoHostName
    {
        get => _legacySpoHostName;
        set
        {
            _legacySpoHostName = value;
            ChangedProperties.Add(nameof(LegacySpoHostName));
        }
    }

    private string? _legacySpoHostName;

    [AllowExpand]
    [ExpandPageSize(26)]
    [Alias("mappings")]
    public Drive[] Drives
    {
        get => _drives;
        set
        {
            _drives = value;
            ChangedProperties.Add(nameof(Drives));
        }
    }

    private Drive[] _drives = Array.Empty<Drive>();

    [JsonPropertyName("mappings")]
    [JsonInclude]
    public Drive[] Mappings
    {
        get => _drives;
        set
        {
            _drives = value;
            ChangedProperties.Add(nameof(Drives));
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    private byte[] _concurrencyToken = Array.Empty<byte>();

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } =
        new(StringComparer.OrdinalIgnoreCase);
}
