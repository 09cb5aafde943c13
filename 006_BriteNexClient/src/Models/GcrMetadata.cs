using System;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class GcrMetadata : IContract {
	private Guid _id;

	private string _name;

	private string _description;

	private string _mainModuleName;

	private GCRType _type;

	private bool _containsPublic;

	private DateTime? _deletedTS;

	private DateTime _createdTS;

	private Guid _ownerTenancyId;

	private int _versionsCount;

	private GcrVersion[] _versions = Array.Empty<GcrVersion>();

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	[JsonConstructor]
	internal GcrMetadata() {
		_name = string.Empty;
		_description = string.Empty;
		_mainModuleName = string.Empty;
		_type = default(GCRType);
	}

	public GcrMetadata(string name, string description, string mainModuleName, GCRType type) {
		_name = name;
		ChangedProperties.Add("Name");
		_description = description;
		ChangedProperties.Add("Description");
		_mainModuleName = mainModuleName;
		ChangedProperties.Add("MainModuleName");
		_type = type;
		ChangedProperties.Add("Type");
	}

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
	public string MainModuleName {
		get {
			return _mainModuleName;
		}
		set {
			_mainModuleName = value;
			ChangedProperties.Add("MainModuleName");
		}
	}

	[RequiredInVersions()]
	public GCRType Type {
		get {
			return _type;
		}
		set {
			_type = value;
			ChangedProperties.Add("Type");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual bool ContainsPublic {
		get {
			return _containsPublic;
		}
		private set {
			_containsPublic = value;
			ChangedProperties.Add("ContainsPublic");
		}
	}

	[JsonInclude]
	[Readonly]
	[Nullable]
	public virtual DateTime? DeletedTS {
		get {
			return _deletedTS;
		}
		private set {
			_deletedTS = value;
			ChangedProperties.Add("DeletedTS");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual DateTime CreatedTS {
		get {
			return _createdTS;
		}
		private set {
			_createdTS = value;
			ChangedProperties.Add("CreatedTS");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual Guid OwnerTenancyId {
		get {
			return _ownerTenancyId;
		}
		private set {
			_ownerTenancyId = value;
			ChangedProperties.Add("OwnerTenancyId");
		}
	}

	[AllowExpand]
	[JsonInclude]
	[Readonly]
	public virtual GcrVersion[] Versions {
		get {
			return _versions;
		}
		private set {
			_versions = value;
			ChangedProperties.Add("Versions");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual int VersionsCount {
		get {
			return _versionsCount;
		}
		private set {
			_versionsCount = value;
			ChangedProperties.Add("VersionsCount");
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
