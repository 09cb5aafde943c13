using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Result data for challenge operation
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class ChallengeVerificationResultError
	{
		private Enums.ErrorCode _code;
		private ChallengeVerification _data = new();
		private string _message = string.Empty;

		public Enums.ErrorCode Code
		{
			get => _code;
			set
			{
				_code = value;
				ChangedProperties.Add("Code");
			}
		}
	
		public ChallengeVerification Data
		{
			get => _data;
			set
			{
				_data = value;
				ChangedProperties.Add("Data");
			}
		}
	
		public string Message
		{
			get => _message;
			set
			{
				_message = value;
				ChangedProperties.Add("Message");
			}
		}

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
