using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class DrivesPatchRequest : IContract
{
    [JsonConstructor]
    internal DrivesPatchRequest()
    {
        _driveType = default!;
    }

    public DrivesPatchRequest(BriteNex.Client.Enums.DriveType driveType)
    {
        _driveType = driveType;
        ChangedProperties.Add(nameof(DriveType));
    }

    [Nullable]
    public string? DriveLetter
    {
        get => _driveLetter;
        set
        {
            _driveLetter = value;
            ChangedProperties.Add(nameof(DriveLetter));
        }
    }

    private string? _driveLetter;

    public string Label
    {
        get => _label;
        set
        {
            _label = value;
            ChangedProperties.Add(nameof(Label));
        }
    }

    private string _label = string.Empty;

    [DynamicModelDiscriminator]
    [RequiredInVersions]
    public BriteNex.Client.Enums.DriveType DriveType
    {
        get => _driveType;
        set
        {
            _driveType = value;
            ChangedProperties.Add(nameof(DriveType));
        }
    }

    private BriteNex.Client.Enums.DriveType _driveType;

    [Nullable]
    public Guid? FolderRedirectionPolicyId
    {
        get => _folderRedirectionPolicyId;
        set
        {
            _folderRedirectionPolicyId = value;
            ChangedProperties.Add(nameof(FolderRedirectionPolicyId));
        }
    }

    private Guid? _folderRedirectionPolicyId;

    [Nullable]
    public string? DriveLetters
    {
        get => _driveLetters;
        set
        {
            _driveLetters = value;
            ChangedProperties.Add(nameof(DriveLetters));
        }
    }

    private string? _driveLetters;

    [AllowExpand]
    [IncludeInResponse]
    public PriverioDynamicDriveSetting DriveSetting
    {
        get => _driveSetting;
        set
        {
            _driveSetting = value;
            ChangedProperties.Add(nameof(DriveSetting));
        }
    }

    private PriverioDynamicDriveSetting _driveSetting = new PriverioDynamicDriveSetting();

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
