using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class AlertTypeDefinition : IContract
	{
		private System.Guid _id = default;
		private AlertState _state = default;
		private string? _message = string.Empty;
		private string? _knowledgeBaseUrl = string.Empty;
		private bool _dismissAllowed = default;
		private AlertType _type = default;
		private string? _alertTittle = string.Empty;
		private string? _alertTitle = string.Empty;
		private SeverityType _severity = default;
		private int _lifeTime = default;
		private int _dismissLifetime = default;
		private int _readPermissionId = default;
		private int _dismissPermissionId = default;
		private AlertLinkType _linkedTo = default;
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		[JsonInclude]
		[Readonly]
		public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
		public AlertState State { get => _state; set { _state = value; ChangedProperties.Add(nameof(State)); } }
		public string Message { get => _message!; set { _message = value; ChangedProperties.Add(nameof(Message)); } }
		public string KnowledgeBaseUrl { get => _knowledgeBaseUrl!; set { _knowledgeBaseUrl = value; ChangedProperties.Add(nameof(KnowledgeBaseUrl)); } }
		public bool DismissAllowed { get => _dismissAllowed; set { _dismissAllowed = value; ChangedProperties.Add(nameof(DismissAllowed)); } }
		public AlertType Type { get => _type; set { _type = value; ChangedProperties.Add(nameof(Type)); } }
		public string AlertTittle { get => _alertTittle!; set { _alertTittle = value; ChangedProperties.Add(nameof(AlertTittle)); } }
		public string AlertTitle { get => _alertTitle!; set { _alertTitle = value; ChangedProperties.Add(nameof(AlertTitle)); } }
		public SeverityType Severity { get => _severity; set { _severity = value; ChangedProperties.Add(nameof(Severity)); } }
		public int LifeTime { get => _lifeTime; set { _lifeTime = value; ChangedProperties.Add(nameof(LifeTime)); } }
		public int DismissLifetime { get => _dismissLifetime; set { _dismissLifetime = value; ChangedProperties.Add(nameof(DismissLifetime)); } }
		public int ReadPermissionId { get => _readPermissionId; set { _readPermissionId = value; ChangedProperties.Add(nameof(ReadPermissionId)); } }
		public int DismissPermissionId { get => _dismissPermissionId; set { _dismissPermissionId = value; ChangedProperties.Add(nameof(DismissPermissionId)); } }
		public AlertLinkType LinkedTo { get => _linkedTo; set { _linkedTo = value; ChangedProperties.Add(nameof(LinkedTo)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
