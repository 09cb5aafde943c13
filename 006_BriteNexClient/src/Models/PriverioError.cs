using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Error information
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class PriverioError
	{
		private string _code = string.Empty;
		private string _message = string.Empty;
		private PriverioErrorDetail[] _details = [];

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
	
		/// <summary>
		/// Additional error details
		/// </summary>
		public PriverioErrorDetail[] Details
		{
			get => _details;
			set
			{
				_details = value;
				ChangedProperties.Add("Details");
			}
		}

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
