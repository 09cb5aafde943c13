using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class HealthResultItem : IContract
	{
		private string? _status = string.Empty;
		private string? _description = string.Empty;
		private Dictionary<string, object?>? _data = new Dictionary<string, object?>();
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public string Status { get => _status!; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
		public string Description { get => _description!; set { _description = value; ChangedProperties.Add(nameof(Description)); } }
		public Dictionary<string, object?>? Data { get => _data; set { _data = value; ChangedProperties.Add(nameof(Data)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
