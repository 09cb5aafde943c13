using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class HealthResult : IContract
	{
		private string? _status = string.Empty;
		private string? _dataIngestionEnabled = string.Empty;
		private string? _globalConnectionType = string.Empty;
		private string? _territoryConnectionType = string.Empty;
		private Dictionary<string, object?>? _results = new Dictionary<string, object?>();
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public string Status { get => _status!; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
		public string DataIngestionEnabled { get => _dataIngestionEnabled!; set { _dataIngestionEnabled = value; ChangedProperties.Add(nameof(DataIngestionEnabled)); } }
		public string GlobalConnectionType { get => _globalConnectionType!; set { _globalConnectionType = value; ChangedProperties.Add(nameof(GlobalConnectionType)); } }
		public string TerritoryConnectionType { get => _territoryConnectionType!; set { _territoryConnectionType = value; ChangedProperties.Add(nameof(TerritoryConnectionType)); } }
		public Dictionary<string, object?>? Results { get => _results; set { _results = value; ChangedProperties.Add(nameof(Results)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
