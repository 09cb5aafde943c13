using System;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityConfigurationContent : IContract {
	private Guid _id;

	private Guid _tenancyId;

	private Guid _identityApplicationId;

	private Guid _configurationId;

	private string _content = string.Empty;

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

	[JsonInclude]
	[Readonly]
	public virtual Guid TenancyId {
		get {
			return _tenancyId;
		}
		private set {
			_tenancyId = value;
			ChangedProperties.Add("TenancyId");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual Guid IdentityApplicationId {
		get {
			return _identityApplicationId;
		}
		private set {
			_identityApplicationId = value;
			ChangedProperties.Add("IdentityApplicationId");
		}
	}

	[JsonInclude]
	[Readonly]
	public virtual Guid ConfigurationId {
		get {
			return _configurationId;
		}
		private set {
			_configurationId = value;
			ChangedProperties.Add("ConfigurationId");
		}
	}

	public string Content {
		get {
			return _content;
		}
		set {
			_content = value;
			ChangedProperties.Add("Content");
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

	public IdentityConfigurationContent() { }
}
