using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Contract for TenancyLink model
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyLink : IContract
{
    #region Private Fields

    private Guid _id;
    private string _tenancyName = string.Empty;
    private Guid _cloudVaultId;
    private Guid _tenancyId;
    private EntityTypes _entityType;
    private string? _entityName;
    private Guid? _entityId;
    private Guid? _entityOwnerId;
    private OrganizationType _organizationType;
    private string? _organizationName;
    private Guid? _organizationId;
    private Guid? _organizationOwnerId;
    private HomeIndicator? _homeIndicator;
    private AdminRoles[] _roles = Array.Empty<AdminRoles>();
    private string[] _permissions = Array.Empty<string>();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    #endregion

    #region Public Properties

    /// <summary>
    /// The ID
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual Guid Id
    {
        get => this._id;
        private set
        {
            this._id = value;
            this.ChangedProperties.Add(nameof(Id));
        }
    }
    /// <summary>
    /// Tenancy ID (in which the Allowed Distributor is trustee)
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual Guid CloudVaultId
    {
        get => this._cloudVaultId;
        private set
        {
            this._cloudVaultId = value;
            this.ChangedProperties.Add(nameof(CloudVaultId));
        }
    }
    /// <summary>
    /// Customer/Partner tenancy ID
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual Guid TenancyId
    {
        get => this._tenancyId;
        private set
        {
            this._tenancyId = value;
            this.ChangedProperties.Add(nameof(TenancyId));
        }
    }
    /// <summary>
    /// Customer/Partner tenancy name
    /// </summary>
    public string TenancyName
    {
        get => this._tenancyName;
        set
        {
            this._tenancyName = value;
            this.ChangedProperties.Add(nameof(TenancyName));
        }
    }
    /// <summary>
    /// Type of Customer organization
    /// </summary>
    public EntityTypes EntityType
    {
        get => this._entityType;
        set
        {
            this._entityType = value;
            this.ChangedProperties.Add(nameof(EntityType));
        }
    }
    /// <summary>
    /// Name of Customer entity
    /// </summary>
    [Nullable]
    public string? EntityName
    {
        get => this._entityName;
        set
        {
            this._entityName = value;
            this.ChangedProperties.Add(nameof(EntityName));
        }
    }
    /// <summary>
    /// Legacy Entity ID of Customer organization
    /// </summary>
    [Version("1")]
    [Nullable]
    public Guid? EntityId
    {
        get => this._entityId;
        set
        {
            this._entityId = value;
            this.ChangedProperties.Add(nameof(EntityId));
        }
    }
    /// <summary>
    /// Owning Entity ID of Customer organization
    /// </summary>
    [Version("1")]
    [Nullable]
    public Guid? EntityOwnerId
    {
        get => this._entityOwnerId;
        set
        {
            this._entityOwnerId = value;
            this.ChangedProperties.Add(nameof(EntityOwnerId));
        }
    }
    /// <summary>
    /// Type of Customer organization
    /// </summary>
    public OrganizationType OrganizationType
    {
        get => this._organizationType;
        set
        {
            this._organizationType = value;
            this.ChangedProperties.Add(nameof(OrganizationType));
        }
    }
    /// <summary>
    /// Name of Customer organization
    /// </summary>
    [Nullable]
    public string? OrganizationName
    {
        get => this._organizationName;
        set
        {
            this._organizationName = value;
            this.ChangedProperties.Add(nameof(OrganizationName));
        }
    }
    /// <summary>
    /// Legacy Organization ID of Customer organization
    /// </summary>
    [Nullable]
    public Guid? OrganizationId
    {
        get => this._organizationId;
        set
        {
            this._organizationId = value;
            this.ChangedProperties.Add(nameof(OrganizationId));
        }
    }
    /// <summary>
    /// Owning Entity ID of Customer organization
    /// </summary>
    [Nullable]
    public Guid? OrganizationOwnerId
    {
        get => this._organizationOwnerId;
        set
        {
            this._organizationOwnerId = value;
            this.ChangedProperties.Add(nameof(OrganizationOwnerId));
        }
    }
    /// <summary>
    /// Defines if the Customer tenancy is Home or Foreign
    /// </summary>
    [Nullable]
    public HomeIndicator? HomeIndicator
    {
        get => this._homeIndicator;
        set
        {
            this._homeIndicator = value;
            this.ChangedProperties.Add(nameof(HomeIndicator));
        }
    }
    /// <summary>
    /// Assigned invitation roles
    /// </summary>
    public AdminRoles[] Roles
    {
        get => this._roles;
        set
        {
            this._roles = value;
            this.ChangedProperties.Add(nameof(Roles));
        }
    }
    /// <summary>
    /// Assigned permissions
    /// </summary>
    public string[] Permissions
    {
        get => this._permissions;
        set
        {
            this._permissions = value;
            this.ChangedProperties.Add(nameof(Permissions));
        }
    }
    /// <summary>
    /// Concurrency token
    /// </summary>
    public byte[] ConcurrencyToken
    {
        get => this._concurrencyToken;
        set
        {
            this._concurrencyToken = value;
            this.ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    #endregion

    #region IContract Implementation

    /// <summary>
    /// Additional properties that are not defined in the model
    /// </summary>
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    /// <summary>
    /// Metadata about the contract (read-only information from API)
    /// </summary>
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    /// <summary>
    /// Property names that were set after object initialization
    /// </summary>
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

    #endregion
}
