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
	public class SecurityQuestion : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private int _id;
		[JsonInclude]
		[Readonly]
		public virtual int Id { get => _id; private set { _id = value; ChangedProperties.Add("Id"); } }

		private string _question = String.Empty;
		public string Question { get => _question; set { _question = value; ChangedProperties.Add("Question"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );
	}
}
