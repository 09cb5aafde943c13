using System;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class Rule : IContract {
	private int _id;

	private string _name = string.Empty;

	private string _description = string.Empty;

	private string _query = string.Empty;

	private Guid _globalId;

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

	public string Description {
		get {
			return _description;
		}
		set {
			_description = value;
			ChangedProperties.Add("Description");
		}
	}

	public string Query {
		get {
			return _query;
		}
		set {
			_query = value;
			ChangedProperties.Add("Query");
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

	public byte[] ConcurrencyToken {
		get {
			return _concurrencyToken;
		}
		set {
			_concurrencyToken = value;
			ChangedProperties.Add("ConcurrencyToken");
		}
	}

	public Rule() { }
}
