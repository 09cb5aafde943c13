using System;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationMetadata : IContract {
	private Guid _territoryId;

	private string _territory = string.Empty;

	private string _authUrl = string.Empty;

	private Guid? _homeTenancyId;

	private byte[] _concurrencyToken = Array.Empty<byte>();

	public System.Collections.Generic.Dictionary<string, object?> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object?>();

	[System.Text.Json.Serialization.JsonIgnore]
	public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

	[System.Text.Json.Serialization.JsonIgnore]
	public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

	public Guid TerritoryId {
		get {
			return _territoryId;
		}
		set {
			_territoryId = value;
			ChangedProperties.Add("TerritoryId");
		}
	}

	public string Territory {
		get {
			return _territory;
		}
		set {
			_territory = value;
			ChangedProperties.Add("Territory");
		}
	}

	public string AuthUrl {
		get {
			return _authUrl;
		}
		set {
			_authUrl = value;
			ChangedProperties.Add("AuthUrl");
		}
	}

	[Nullable]
	public Guid? HomeTenancyId {
		get {
			return _homeTenancyId;
		}
		set {
			_homeTenancyId = value;
			ChangedProperties.Add("HomeTenancyId");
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

	public OrganizationMetadata() { }
}
