using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Bulk feature flag update result
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class BulkFeatureflagUpdateResult : IContract
	{
		private int _updated;

		/// <summary>
		/// Number of updated feature flags
		/// </summary>
		[JsonInclude]
		[Readonly]
		public virtual int Updated
		{
			get => _updated;
			private set
			{
				_updated = value;
				ChangedProperties.Add("Updated");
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
