using System;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class ApplicationTypeConfiguration : IContract {
	private Guid _id;

	private DateTime? _creationTS;

	private ApplicationTypeConfigurationStatus _status;

	private string _version = string.Empty;

	private Guid _applicationTypeId;

	private PreferredFormat _preferredFormat;

	private Components _component;

	private string _systemConfiguration = string.Empty;

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[System.Text.Json.Serialization.JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[System.Text.Json.Serialization.JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	public Guid Id {
		get {
			return _id;
		}
		set {
			_id = value;
			ChangedProperties.Add("Id");
		}
	}

	[Nullable]
	public DateTime? CreationTS {
		get {
			return _creationTS;
		}
		set {
			_creationTS = value;
			ChangedProperties.Add("CreationTS");
		}
	}

	public ApplicationTypeConfigurationStatus Status {
		get {
			return _status;
		}
		set {
			_status = value;
			ChangedProperties.Add("Status");
		}
	}

	public string Version {
		get {
			return _version;
		}
		set {
			_version = value;
			ChangedProperties.Add("Version");
		}
	}

	public Guid ApplicationTypeId {
		get {
			return _applicationTypeId;
		}
		set {
			_applicationTypeId = value;
			ChangedProperties.Add("ApplicationTypeId");
		}
	}

	public PreferredFormat PreferredFormat {
		get {
			return _preferredFormat;
		}
		set {
			_preferredFormat = value;
			ChangedProperties.Add("PreferredFormat");
		}
	}

	public Components Component {
		get {
			return _component;
		}
		set {
			_component = value;
			ChangedProperties.Add("Component");
		}
	}

	public string SystemConfiguration {
		get {
			return _systemConfiguration;
		}
		set {
			_systemConfiguration = value;
			ChangedProperties.Add("SystemConfiguration");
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

	public ApplicationTypeConfiguration() { }
}
