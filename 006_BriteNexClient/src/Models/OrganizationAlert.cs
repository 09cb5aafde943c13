using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class OrganizationAlert : IContract
	{
		private System.Guid _alertId = default;
		private System.Guid _organizationId = default;
		private bool _isDismissed = default;
		private System.DateTime _createdTS = default;
		private System.DateTime? _dismissedTS = null;
		private System.DateTime? _deletedTS = null;
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		[JsonInclude]
		[Readonly]
		public virtual System.Guid AlertId { get => _alertId; private set { _alertId = value; ChangedProperties.Add(nameof(AlertId)); } }
		[Version("1")]
		[Version("2")]
		public System.Guid OrganizationId { get => _organizationId; set { _organizationId = value; ChangedProperties.Add(nameof(OrganizationId)); } }
		public bool IsDismissed { get => _isDismissed; set { _isDismissed = value; ChangedProperties.Add(nameof(IsDismissed)); } }
		public System.DateTime CreatedTS { get => _createdTS; set { _createdTS = value; ChangedProperties.Add(nameof(CreatedTS)); } }
		[Nullable]
		public System.DateTime? DismissedTS { get => _dismissedTS; set { _dismissedTS = value; ChangedProperties.Add(nameof(DismissedTS)); } }
		[Nullable]
		public System.DateTime? DeletedTS { get => _deletedTS; set { _deletedTS = value; ChangedProperties.Add(nameof(DeletedTS)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
