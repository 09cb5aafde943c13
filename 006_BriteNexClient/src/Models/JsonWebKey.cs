using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class JsonWebKey : IContract
	{
		private string? _kty = string.Empty;
		private string? _kid = string.Empty;
		private string? _n = string.Empty;
		private string? _e = string.Empty;
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public string Kty { get => _kty!; set { _kty = value; ChangedProperties.Add(nameof(Kty)); } }
		public string Kid { get => _kid!; set { _kid = value; ChangedProperties.Add(nameof(Kid)); } }
		public string N { get => _n!; set { _n = value; ChangedProperties.Add(nameof(N)); } }
		public string E { get => _e!; set { _e = value; ChangedProperties.Add(nameof(E)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
