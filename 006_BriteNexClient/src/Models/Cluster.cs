using System;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class Cluster : IContract {
	private int _id;

	private string _name = string.Empty;

	private IDxType _objectType;

	private int _priority;

	private bool _isDefault;

	private int? _ruleId;

	private string _description = string.Empty;

	private Guid _globalId;

	private Rule? _rule;

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	[JsonInclude]
	[Readonly]
	public virtual int Id {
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

	public IDxType ObjectType {
		get {
			return _objectType;
		}
		set {
			_objectType = value;
			ChangedProperties.Add("ObjectType");
		}
	}

	public int Priority {
		get {
			return _priority;
		}
		set {
			_priority = value;
			ChangedProperties.Add("Priority");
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

	[Nullable]
	public int? RuleId {
		get {
			return _ruleId;
		}
		set {
			_ruleId = value;
			ChangedProperties.Add("RuleId");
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

	public Guid GlobalId {
		get {
			return _globalId;
		}
		set {
			_globalId = value;
			ChangedProperties.Add("GlobalId");
		}
	}

	[AllowExpand]
	[Nullable]
	public Rule? Rule {
		get {
			return _rule;
		}
		set {
			_rule = value;
			ChangedProperties.Add("Rule");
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

	public Cluster() { }
}
