using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Error response wrapper
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class PriverioErrorWrapper
	{
		private PriverioError _error = new();

		/// <summary>
		/// Error object
		/// </summary>
		public PriverioError Error
		{
			get => _error;
			set
			{
				_error = value;
				ChangedProperties.Add("Error");
			}
		}

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
