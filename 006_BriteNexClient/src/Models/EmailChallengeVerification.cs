using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class EmailChallengeVerification : IContract
	{
		private string _code = string.Empty;

		public string Code
		{
			get => _code;
			set
			{
				_code = value;
				ChangedProperties.Add("Code");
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
