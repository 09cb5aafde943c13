using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Feature flag definition
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class FeatureFlag : IContract
	{
		private string _key = string.Empty;
		private FeatureFlagName _name;
		private bool _enabled;
		private string _product;
		private FeatureFlagScope _scope;

		[JsonInclude]
		[Readonly]
		public virtual string Key
		{
			get => _key;
			private set
			{
				_key = value;
				ChangedProperties.Add("Key");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual FeatureFlagName Name
		{
			get => _name;
			private set
			{
				_name = value;
				ChangedProperties.Add("Name");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual bool Enabled
		{
			get => _enabled;
			private set
			{
				_enabled = value;
				ChangedProperties.Add("Enabled");
			}
		}
	
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual string Product
		{
			get => _product;
			private set
			{
				_product = value;
				ChangedProperties.Add("Product");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual FeatureFlagScope Scope
		{
			get => _scope;
			private set
			{
				_scope = value;
				ChangedProperties.Add("Scope");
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
