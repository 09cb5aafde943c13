using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class RolePermissionSet
	{
		private string[]? _permissions = new string[0];

		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public string[]? Permissions { get => _permissions; set { _permissions = value; ChangedProperties.Add(nameof(Permissions)); } }
	}
}
