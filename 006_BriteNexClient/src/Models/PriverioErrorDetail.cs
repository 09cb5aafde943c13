using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Error detail information
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class PriverioErrorDetail
	{
		private string _code = string.Empty;
		private string _message = string.Empty;

		/// <summary>
		/// Error code
		/// </summary>
		public string Code
		{
			get => _code;
			set
			{
				_code = value;
				ChangedProperties.Add("Code");
			}
		}
	
		/// <summary>
		/// Error message
		/// </summary>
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
