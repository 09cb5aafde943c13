using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenancyAdmin : IContract
	{
		private System.Guid _id = default;
		private string? _email;
		private string? _name;
		private System.Guid? _cloudVaultId = null;
		private System.Guid _tenancyId = default;
		private string? _tenancyName = string.Empty;
		private EntityTypes _entityType = default;
		private string? _entityName;
		private System.Guid? _entityId = null;
		private System.Guid? _entityOwnerId = null;
		private OrganizationType _organizationType = default;
		private string? _organizationName;
		private System.Guid? _organizationId = null;
		private System.Guid? _organizationOwnerId = null;
		private HomeIndicator? _homeIndicator = null;
		private AdminStatuses _status = default;
		private AdminRoles[]? _roles = new AdminRoles[0];
		private byte[]? _concurrencyToken = new byte[]{};

		public Dictionary<string, object?> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

		[JsonConstructor]
		internal TenancyAdmin()
		{
			_email = string.Empty;
			_name = string.Empty;
		}

		public TenancyAdmin(string email, string name)
		{
			_email = email; ChangedProperties.Add("Email");
			_name = name; ChangedProperties.Add("Name");
		}

		[JsonInclude]
		[Readonly]
		public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
		[RequiredInVersions(new string[] { })]
		public string Email { get => _email!; set { _email = value; ChangedProperties.Add(nameof(Email)); } }
		[RequiredInVersions(new string[] { })]
		public string Name { get => _name!; set { _name = value; ChangedProperties.Add(nameof(Name)); } }
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual System.Guid? CloudVaultId { get => _cloudVaultId; private set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); } }
		public System.Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
		[IncludeInResponse]
		[JsonInclude]
		[Readonly]
		public virtual string? TenancyName { get => _tenancyName; private set { _tenancyName = value; ChangedProperties.Add(nameof(TenancyName)); } }
		[IncludeInResponse]
		public EntityTypes EntityType { get => _entityType; set { _entityType = value; ChangedProperties.Add(nameof(EntityType)); } }
		[IncludeInResponse]
		[Nullable]
		public string? EntityName { get => _entityName; set { _entityName = value; ChangedProperties.Add(nameof(EntityName)); } }
		[IncludeInResponse]
		[Version("1")]
		[Nullable]
		public System.Guid? EntityId { get => _entityId; set { _entityId = value; ChangedProperties.Add(nameof(EntityId)); } }
		[IncludeInResponse]
		[Version("1")]
		[Nullable]
		public System.Guid? EntityOwnerId { get => _entityOwnerId; set { _entityOwnerId = value; ChangedProperties.Add(nameof(EntityOwnerId)); } }
		[IncludeInResponse]
		public OrganizationType OrganizationType { get => _organizationType; set { _organizationType = value; ChangedProperties.Add(nameof(OrganizationType)); } }
		[IncludeInResponse]
		[Nullable]
		public string? OrganizationName { get => _organizationName; set { _organizationName = value; ChangedProperties.Add(nameof(OrganizationName)); } }
		[IncludeInResponse]
		[Version("2")]
		[Nullable]
		public System.Guid? OrganizationId { get => _organizationId; set { _organizationId = value; ChangedProperties.Add(nameof(OrganizationId)); } }
		[IncludeInResponse]
		[Version("2")]
		[Nullable]
		public System.Guid? OrganizationOwnerId { get => _organizationOwnerId; set { _organizationOwnerId = value; ChangedProperties.Add(nameof(OrganizationOwnerId)); } }
		[IncludeInResponse]
		[Nullable]
		public HomeIndicator? HomeIndicator { get => _homeIndicator; set { _homeIndicator = value; ChangedProperties.Add(nameof(HomeIndicator)); } }
		public AdminStatuses Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
		public AdminRoles[]? Roles { get => _roles; set { _roles = value; ChangedProperties.Add(nameof(Roles)); } }
		public byte[]? ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
	}
}
