using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class SystemResourcePath : IContract
	{
		private System.DateTime _hardDeleteTs = default;
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public System.DateTime HardDeleteTs { get => _hardDeleteTs; set { _hardDeleteTs = value; ChangedProperties.Add(nameof(HardDeleteTs)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
