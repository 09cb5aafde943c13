using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenancyMetadata : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _territoryId;
		public Guid TerritoryId { get => _territoryId; set { _territoryId = value; ChangedProperties.Add("TerritoryId"); } }

		private string _territory = String.Empty;
		public string Territory { get => _territory; set { _territory = value; ChangedProperties.Add("Territory"); } }

		private string _authUrl = String.Empty;
		public string AuthUrl { get => _authUrl; set { _authUrl = value; ChangedProperties.Add("AuthUrl"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );
	}
}
