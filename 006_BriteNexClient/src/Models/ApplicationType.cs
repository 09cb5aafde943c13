using System;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class ApplicationType : IContract {
	private Guid _id;

	private string _name = string.Empty;

	private string _friendlyName = string.Empty;

	private string _description = string.Empty;

	private string _searchTag = string.Empty;

	private Guid? _ownerTenancyId;

	private bool _isDefault;

	private string _defaultShortName = string.Empty;

	private Components _supportedComponents;

	private string _theme = string.Empty;

	private ApplicationTypeConfiguration[] _applicationTypeConfigurations = Array.Empty<ApplicationTypeConfiguration>();

	private int _applicationTypeConfigurationsCount;

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	[JsonInclude]
	[Readonly]
	public virtual Guid Id {
		get {
			return _id;
		}
		private set {
			_id = value;
			ChangedProperties.Add("Id");
		}
	}

	public string Name {
		get {
			return _name;
		}
		set {
			_name = value;
			ChangedProperties.Add("Name");
		}
	}

	public string FriendlyName {
		get {
			return _friendlyName;
		}
		set {
			_friendlyName = value;
			ChangedProperties.Add("FriendlyName");
		}
	}

	public string Description {
		get {
			return _description;
		}
		set {
			_description = value;
			ChangedProperties.Add("Description");
		}
	}

	public string SearchTag {
		get {
			return _searchTag;
		}
		set {
			_searchTag = value;
			ChangedProperties.Add("SearchTag");
		}
	}

	[Nullable]
	public Guid? OwnerTenancyId {
		get {
			return _ownerTenancyId;
		}
		set {
			_ownerTenancyId = value;
			ChangedProperties.Add("OwnerTenancyId");
		}
	}

	public bool IsDefault {
		get {
			return _isDefault;
		}
		set {
			_isDefault = value;
			ChangedProperties.Add("IsDefault");
		}
	}

	public string DefaultShortName {
		get {
			return _defaultShortName;
		}
		set {
			_defaultShortName = value;
			ChangedProperties.Add("DefaultShortName");
		}
	}

	public Components SupportedComponents {
		get {
			return _supportedComponents;
		}
		set {
			_supportedComponents = value;
			ChangedProperties.Add("SupportedComponents");
		}
	}

	public string Theme {
		get {
			return _theme;
		}
		set {
			_theme = value;
			ChangedProperties.Add("Theme");
		}
	}

	[AllowExpand]
	public ApplicationTypeConfiguration[] ApplicationTypeConfigurations {
		get {
			return _applicationTypeConfigurations;
		}
		set {
			_applicationTypeConfigurations = value;
			ChangedProperties.Add("ApplicationTypeConfigurations");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual int ApplicationTypeConfigurationsCount {
		get {
			return _applicationTypeConfigurationsCount;
		}
		private set {
			_applicationTypeConfigurationsCount = value;
			ChangedProperties.Add("ApplicationTypeConfigurationsCount");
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

	public ApplicationType() { }
}
