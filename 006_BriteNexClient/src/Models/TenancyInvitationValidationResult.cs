using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenancyInvitationValidationResult : IContract
	{
		private System.Guid _tenancyId = default;
		private System.Guid _tenancyAdminId = default;
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		public System.Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
		public System.Guid TenancyAdminId { get => _tenancyAdminId; set { _tenancyAdminId = value; ChangedProperties.Add(nameof(TenancyAdminId)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
