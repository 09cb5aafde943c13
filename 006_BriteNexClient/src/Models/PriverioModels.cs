#nullable enable

namespace BriteNex.Client.Models;
using System = global::System;

using System;
using global::System.Collections.Generic;
using global::System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class MappingGroup : IContract
{
    
	[JsonInclude, Readonly]
	public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
	[JsonInclude, Readonly]
	public virtual System.Guid TenancyId { get => _tenancyId; private set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
	[JsonInclude, Readonly]
	public virtual System.Guid ApplicationId { get => _applicationId; private set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }
    [RequiredInVersions]
    public string Name { get => _name; set { _name = value; ChangedProperties.Add(nameof(Name)); } }
	[JsonInclude, Readonly]
	public virtual bool IsDefault { get => _isDefault; private set { _isDefault = value; ChangedProperties.Add(nameof(IsDefault)); } }
    [RequiredInVersions]
    public System.Guid ApplicationTypeId { get => _applicationTypeId; set { _applicationTypeId = value; ChangedProperties.Add(nameof(ApplicationTypeId)); } }
    [Nullable]
    public System.Guid? CleanupPolicyId { get => _cleanupPolicyId; set { _cleanupPolicyId = value; ChangedProperties.Add(nameof(CleanupPolicyId)); } }
    [Nullable]
    public System.Guid? BandwidthPolicyId { get => _bandwidthPolicyId; set { _bandwidthPolicyId = value; ChangedProperties.Add(nameof(BandwidthPolicyId)); } }
    [Nullable]
    public System.Guid? DriveCollaborationPolicyId { get => _driveCollaborationPolicyId; set { _driveCollaborationPolicyId = value; ChangedProperties.Add(nameof(DriveCollaborationPolicyId)); } }
    [Nullable]
    public System.Guid? TelemetryPolicyId { get => _telemetryPolicyId; set { _telemetryPolicyId = value; ChangedProperties.Add(nameof(TelemetryPolicyId)); } }
	[JsonInclude, AllowExpand, AlwaysExpand, Readonly, Nullable]
	public virtual PriverioPolicy CleanupPolicy { get => _cleanupPolicy; private set { _cleanupPolicy = value; ChangedProperties.Add(nameof(CleanupPolicy)); } }
	[JsonInclude, AllowExpand, AlwaysExpand, Readonly, Nullable]
	public virtual PriverioPolicy BandwidthPolicy { get => _bandwidthPolicy; private set { _bandwidthPolicy = value; ChangedProperties.Add(nameof(BandwidthPolicy)); } }
	[JsonInclude, AllowExpand, Readonly, Nullable]
	public virtual PriverioPolicy DriveCollaborationPolicy { get => _driveCollaborationPolicy; private set { _driveCollaborationPolicy = value; ChangedProperties.Add(nameof(DriveCollaborationPolicy)); } }
	[JsonInclude, AllowExpand, Readonly, Nullable]
	public virtual PriverioPolicy TelemetryPolicy { get => _telemetryPolicy; private set { _telemetryPolicy = value; ChangedProperties.Add(nameof(TelemetryPolicy)); } }
    public bool HasAutoAssignedDriveLetters { get => _hasAutoAssignedDriveLetters; set { _hasAutoAssignedDriveLetters = value; ChangedProperties.Add(nameof(HasAutoAssignedDriveLetters)); } }
    public bool IsLegacy { get => _isLegacy; set { _isLegacy = value; ChangedProperties.Add(nameof(IsLegacy)); } }
    [Nullable]
	public string? LegacyLicenseKey { get => _legacyLicenseKey; set { _legacyLicenseKey = value; ChangedProperties.Add(nameof(LegacyLicenseKey)); } }
    [Nullable]
	public string? LegacySpoHostName { get => _legacySpoHostName; set { _legacySpoHostName = value; ChangedProperties.Add(nameof(LegacySpoHostName)); } }
    [AllowExpand, ExpandPageSize(26), Alias("mappings")]
    public Drive[] Drives { get => _drives; set { _drives = value; ChangedProperties.Add(nameof(Drives)); } }
    [JsonPropertyName("mappings"), JsonInclude]
    public Drive[] Mappings { get => _drives; set { _drives = value; ChangedProperties.Add(nameof(Drives)); } }
	[JsonInclude, Readonly]
	public virtual int DrivesCount { get => _drivesCount; private set { _drivesCount = value; ChangedProperties.Add(nameof(DrivesCount)); } }
	public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }

	private System.Guid _id;
	private System.Guid _tenancyId;
	private System.Guid _applicationId;
	private string _name;
	private bool _isDefault;
	private System.Guid _applicationTypeId;
	private System.Guid? _cleanupPolicyId;
	private System.Guid? _bandwidthPolicyId;
	private System.Guid? _driveCollaborationPolicyId;
	private System.Guid? _telemetryPolicyId;
	private PriverioPolicy _cleanupPolicy;
	private PriverioPolicy _bandwidthPolicy;
	private PriverioPolicy _driveCollaborationPolicy;
	private PriverioPolicy _telemetryPolicy;
	private bool _hasAutoAssignedDriveLetters;
	private bool _isLegacy;
	private string? _legacyLicenseKey;
	private string? _legacySpoHostName;
	private Drive[] _drives = [];
	private int _drivesCount;
	private byte[] _concurrencyToken = new byte[0];

	public Dictionary<string, object?> DynamicProperties { get; set; } = new();

	[JsonIgnore]
	public Dictionary<string, string> ContractMetadata { get; set; } = new();

	[JsonIgnore]
	public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

	[JsonConstructor]
	internal MappingGroup()
	{
		_name = string.Empty;
		_applicationTypeId = default;
	}

	public MappingGroup(string name, System.Guid applicationTypeId) { _name = name; ChangedProperties.Add(nameof(Name)); _applicationTypeId = applicationTypeId; ChangedProperties.Add(nameof(ApplicationTypeId)); }
}
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioApplication : IContract
{
	public System.Guid Id { get => _id; set { _id = value; ChangedProperties.Add(nameof(Id)); } }
	[JsonInclude, Readonly]
	public virtual string ApplicationType { get => _applicationType; private set { _applicationType = value; ChangedProperties.Add(nameof(ApplicationType)); } }
    [RequiredInVersions]
    public System.Guid ApplicationTypeId { get => _applicationTypeId; set { _applicationTypeId = value; ChangedProperties.Add(nameof(ApplicationTypeId)); } }
    [RequiredInVersions]
    public string Name { get => _name; set { _name = value; ChangedProperties.Add(nameof(Name)); } }
    [RequiredInVersions]
    public string ShortName { get => _shortName; set { _shortName = value; ChangedProperties.Add(nameof(ShortName)); } }
    [RequiredInVersions]
    public string Description { get => _description; set { _description = value; ChangedProperties.Add(nameof(Description)); } }
	[JsonInclude, Readonly]
	public virtual bool IsPublic { get => _isPublic; private set { _isPublic = value; ChangedProperties.Add(nameof(IsPublic)); } }
	[JsonInclude, Readonly]
	public virtual System.Guid TenancyId { get => _tenancyId; private set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
	[JsonInclude, Readonly]
	public virtual Components EnabledComponents { get => _enabledComponents; private set { _enabledComponents = value; ChangedProperties.Add(nameof(EnabledComponents)); } }
    [IncludeInResponse]
    public ConfiguredComponent Components { get => _components; set { _components = value; ChangedProperties.Add(nameof(Components)); } }
    [ExcludeFromResponse, Nullable]
	public string? ComponentProperties { get => _componentProperties; set { _componentProperties = value; ChangedProperties.Add(nameof(ComponentProperties)); } }
    [IncludeInResponse]
    public bool HasNotificationsEnabled { get => _hasNotificationsEnabled; set { _hasNotificationsEnabled = value; ChangedProperties.Add(nameof(HasNotificationsEnabled)); } }
    [WritePermission("priverio.applications.notification-settings.Update"), IncludeInResponse]
    public int ActiveDeltaPeriod { get => _activeDeltaPeriod; set { _activeDeltaPeriod = value; ChangedProperties.Add(nameof(ActiveDeltaPeriod)); } }
    [WritePermission("priverio.applications.notification-settings.Update"), IncludeInResponse]
    public int FallbackDeltaPeriod { get => _fallbackDeltaPeriod; set { _fallbackDeltaPeriod = value; ChangedProperties.Add(nameof(FallbackDeltaPeriod)); } }
    [WritePermission("priverio.applications.notification-settings.Update"), IncludeInResponse]
    public int NotificationPeriod { get => _notificationPeriod; set { _notificationPeriod = value; ChangedProperties.Add(nameof(NotificationPeriod)); } }
    [IncludeInResponse]
    public int PollingDeltaPeriod { get => _pollingDeltaPeriod; set { _pollingDeltaPeriod = value; ChangedProperties.Add(nameof(PollingDeltaPeriod)); } }
    [WritePermission("priverio.applications.notification-settings.Update"), IncludeInResponse]
    public int NotificationPeriodMultiplier { get => _notificationPeriodMultiplier; set { _notificationPeriodMultiplier = value; ChangedProperties.Add(nameof(NotificationPeriodMultiplier)); } }
    [IncludeInResponse]
	[JsonInclude, Readonly]
	public virtual string WELTERIANotifyWNSAppId { get => _welteRiaNotifyWNSAppId; private set { _welteRiaNotifyWNSAppId = value; ChangedProperties.Add(nameof(WELTERIANotifyWNSAppId)); } }
    [IncludeInResponse]
    public bool PriverioLegacyEnabled { get => _priverioLegacyEnabled; set { _priverioLegacyEnabled = value; ChangedProperties.Add(nameof(PriverioLegacyEnabled)); } }
    [ExcludeFromResponse]
	[JsonInclude, Readonly]
	public virtual OperationalLevel OperationalLevel { get => _operationalLevel; private set { _operationalLevel = value; ChangedProperties.Add(nameof(OperationalLevel)); } }
    [ExcludeFromResponse]
	[JsonInclude, Readonly]
	public virtual int MaxLagTime { get => _maxLagTime; private set { _maxLagTime = value; ChangedProperties.Add(nameof(MaxLagTime)); } }
	public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }

	private System.Guid _id;
	private string _applicationType = string.Empty;
	private System.Guid _applicationTypeId;
	private string _name;
	private string _shortName;
	private string _description;
	private bool _isPublic;
	private System.Guid _tenancyId;
	private Components _enabledComponents;
	private ConfiguredComponent _components = new();
	private string? _componentProperties;
	private bool _hasNotificationsEnabled;
	private int _activeDeltaPeriod;
	private int _fallbackDeltaPeriod;
	private int _notificationPeriod;
	private int _pollingDeltaPeriod;
	private int _notificationPeriodMultiplier;
	private string _welteRiaNotifyWNSAppId = string.Empty;
	private bool _priverioLegacyEnabled;
	private OperationalLevel _operationalLevel;
	private int _maxLagTime;
	private byte[] _concurrencyToken = new byte[0];

	public Dictionary<string, object?> DynamicProperties { get; set; } = new();

	[JsonIgnore]
	public Dictionary<string, string> ContractMetadata { get; set; } = new();

	[JsonIgnore]
	public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

	[JsonConstructor]
	internal PriverioApplication()
	{
		_applicationTypeId = default;
		_name = string.Empty;
		_shortName = string.Empty;
		_description = string.Empty;
	}

	public PriverioApplication(System.Guid applicationTypeId, string name, string shortName, string description) { _applicationTypeId = applicationTypeId; ChangedProperties.Add(nameof(ApplicationTypeId)); _name = name; ChangedProperties.Add(nameof(Name)); _shortName = shortName; ChangedProperties.Add(nameof(ShortName)); _description = description; ChangedProperties.Add(nameof(Description)); }
}
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioConfigurationContent : IContract
{
	[JsonInclude, Readonly]
	public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
	[DynamicModelData]
	public PriverioM365Provider Content { get => _content; set { _content = value; ChangedProperties.Add(nameof(Content)); } }
	public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }

	private System.Guid _id;
	private PriverioM365Provider _content = new();
	private byte[] _concurrencyToken = new byte[0];

	public Dictionary<string, object?> DynamicProperties { get; set; } = new();

	[JsonIgnore]
	public Dictionary<string, string> ContractMetadata { get; set; } = new();

	[JsonIgnore]
	public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioConfiguration : IContract
{
	[JsonInclude, Readonly]
	public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
    [Nullable]
    public System.Guid? ApplicationComponentId { get => _applicationComponentId; set { _applicationComponentId = value; ChangedProperties.Add(nameof(ApplicationComponentId)); } }
	public string Version { get => _version; set { _version = value; ChangedProperties.Add(nameof(Version)); } }
    [Nullable]
    public DateTime? CreatedTS { get => _createdTS; set { _createdTS = value; ChangedProperties.Add(nameof(CreatedTS)); } }
    [Nullable]
    public DateTime? ModifiedTS { get => _modifiedTS; set { _modifiedTS = value; ChangedProperties.Add(nameof(ModifiedTS)); } }
    [Nullable]
    public Component? Type { get => _type; set { _type = value; ChangedProperties.Add(nameof(Type)); } }
    public ComponentConfigurationStatus Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
    [Nullable]
    public DateTime? DeletedTS { get => _deletedTS; set { _deletedTS = value; ChangedProperties.Add(nameof(DeletedTS)); } }
	public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }

	private System.Guid _id;
	private System.Guid? _applicationComponentId;
	private string _version = string.Empty;
	private DateTime? _createdTS;
	private DateTime? _modifiedTS;
	private Component? _type;
	private ComponentConfigurationStatus _status;
	private DateTime? _deletedTS;
	private byte[] _concurrencyToken = new byte[0];

	public Dictionary<string, object?> DynamicProperties { get; set; } = new();

	[JsonIgnore]
	public Dictionary<string, string> ContractMetadata { get; set; } = new();

	[JsonIgnore]
	public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioOperationalLevel : IContract
{
	public OperationalLevel OperationalLevel { get => _operationalLevel; set { _operationalLevel = value; ChangedProperties.Add(nameof(OperationalLevel)); } }
	public int MaxLagTime { get => _maxLagTime; set { _maxLagTime = value; ChangedProperties.Add(nameof(MaxLagTime)); } }
	public bool HasNotificationsEnabled { get => _hasNotificationsEnabled; set { _hasNotificationsEnabled = value; ChangedProperties.Add(nameof(HasNotificationsEnabled)); } }
	public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }

	private OperationalLevel _operationalLevel;
	private int _maxLagTime;
	private bool _hasNotificationsEnabled;
	private byte[] _concurrencyToken = new byte[0];

	public Dictionary<string, object?> DynamicProperties { get; set; } = new();

	[JsonIgnore]
	public Dictionary<string, string> ContractMetadata { get; set; } = new();

	[JsonIgnore]
	public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
