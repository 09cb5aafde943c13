using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Tenancy feature flag override
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class BulkFeatureflagOverride : IContract
	{
		private bool _enabled;

		/// <summary>
		/// Whether the override is enabled or disabled
		/// </summary>
		public bool Enabled
		{
			get => _enabled;
			set
			{
				_enabled = value;
				ChangedProperties.Add("Enabled");
			}
		}

		public byte[] ConcurrencyToken
		{
			get => _concurrencyToken;
			set
			{
				_concurrencyToken = value;
				ChangedProperties.Add("ConcurrencyToken");
			}
		}
		
		private byte[] _concurrencyToken = [];

		public Dictionary<string, object> DynamicProperties { get; set; } = new();

		[JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
