using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Azure application metadata
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class AzureApplication
	{
		private string _name = string.Empty;
		private Guid _applicationId;
		private AzureApplicationType _type;

		/// <summary>
		/// Application name
		/// </summary>
		public string Name
		{
			get => _name;
			set
			{
				_name = value;
				ChangedProperties.Add("Name");
			}
		}
	
		/// <summary>
		/// Application ID
		/// </summary>
		public Guid ApplicationId
		{
			get => _applicationId;
			set
			{
				_applicationId = value;
				ChangedProperties.Add("ApplicationId");
			}
		}
	
		/// <summary>
		/// The application type
		/// </summary>
		public AzureApplicationType Type
		{
			get => _type;
			set
			{
				_type = value;
				ChangedProperties.Add("Type");
			}
		}

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
