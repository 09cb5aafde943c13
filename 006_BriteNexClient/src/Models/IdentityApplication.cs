using System;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityApplication : IContract {
	private Guid _id;

	private Guid _applicationTypeId;

	private string _name;

	private string _shortName;

	private string _description;

	private bool? _isPublic;

	private Guid _tenancyId;

	private Components? _enabledComponents;

	private string _applicationType = string.Empty;

	private ConfiguredComponent _components = new ConfiguredComponent();

	private ComponentProperties? _componentProperties;

	private string? _connectionData;

	private string? _gcrId;

	private SyncsDisablementType? _syncsDisablementType;

	private Guid? _legacyConnectorGuid;

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	[JsonConstructor]
	internal IdentityApplication() {
		_applicationTypeId = default(Guid);
		_name = string.Empty;
		_shortName = string.Empty;
		_description = string.Empty;
		_isPublic = false;
	}

	public IdentityApplication(Guid applicationTypeId, string name, string shortName, string description, bool? isPublic) {
		_applicationTypeId = applicationTypeId;
		ChangedProperties.Add("ApplicationTypeId");
		_name = name;
		ChangedProperties.Add("Name");
		_shortName = shortName;
		ChangedProperties.Add("ShortName");
		_description = description;
		ChangedProperties.Add("Description");
		_isPublic = isPublic;
		ChangedProperties.Add("IsPublic");
	}

	public Guid Id {
		get {
			return _id;
		}
		set {
			_id = value;
			ChangedProperties.Add("Id");
		}
	}

	public string ApplicationType {
		get {
			return _applicationType;
		}
		set {
			_applicationType = value;
			ChangedProperties.Add("ApplicationType");
		}
	}

	[RequiredInVersions()]
	public Guid ApplicationTypeId {
		get {
			return _applicationTypeId;
		}
		set {
			_applicationTypeId = value;
			ChangedProperties.Add("ApplicationTypeId");
		}
	}

	[RequiredInVersions()]
	public string Name {
		get {
			return _name;
		}
		set {
			_name = value;
			ChangedProperties.Add("Name");
		}
	}

	[RequiredInVersions()]
	public string ShortName {
		get {
			return _shortName;
		}
		set {
			_shortName = value;
			ChangedProperties.Add("ShortName");
		}
	}

	[RequiredInVersions()]
	public string Description {
		get {
			return _description;
		}
		set {
			_description = value;
			ChangedProperties.Add("Description");
		}
	}

	[RequiredInVersions()]
	[Nullable]
	public bool? IsPublic {
		get {
			return _isPublic;
		}
		set {
			_isPublic = value;
			ChangedProperties.Add("IsPublic");
		}
	}

	public Guid TenancyId {
		get {
			return _tenancyId;
		}
		set {
			_tenancyId = value;
			ChangedProperties.Add("TenancyId");
		}
	}

	[Nullable]
	public Components? EnabledComponents {
		get {
			return _enabledComponents;
		}
		set {
			_enabledComponents = value;
			ChangedProperties.Add("EnabledComponents");
		}
	}

	[IncludeInResponse()]
	public ConfiguredComponent Components {
		get {
			return _components;
		}
		set {
			_components = value;
			ChangedProperties.Add("Components");
		}
	}

	[Nullable]
	public ComponentProperties? ComponentProperties {
		get {
			return _componentProperties;
		}
		set {
			_componentProperties = value;
			ChangedProperties.Add("ComponentProperties");
		}
	}

	[Nullable]
	public string? ConnectionData {
		get {
			return _connectionData;
		}
		set {
			_connectionData = value;
			ChangedProperties.Add("ConnectionData");
		}
	}

	[IncludeInResponse()]
	[Nullable]
	public string? GcrId {
		get {
			return _gcrId;
		}
		set {
			_gcrId = value;
			ChangedProperties.Add("GcrId");
		}
	}

	[IncludeInResponse()]
	[Nullable]
	public SyncsDisablementType? SyncsDisablementType {
		get {
			return _syncsDisablementType;
		}
		set {
			_syncsDisablementType = value;
			ChangedProperties.Add("SyncsDisablementType");
		}
	}

	[Nullable]
	public Guid? LegacyConnectorGuid {
		get {
			return _legacyConnectorGuid;
		}
		set {
			_legacyConnectorGuid = value;
			ChangedProperties.Add("LegacyConnectorGuid");
		}
	}

	public byte[] ConcurrencyToken {
		get {
			return _concurrencyToken;
		}
		set {
			_concurrencyToken = value;
			ChangedProperties.Add("ConcurrencyToken");
		}
	}

}
