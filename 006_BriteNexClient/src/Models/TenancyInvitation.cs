using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Contract for TenancyInvitation model
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyInvitation : IContract
{
    #region Private Fields

    private Guid _id;
    private string _tenancyName = string.Empty;
    private Guid _tenancyId;
    private Guid _cloudVaultId;
    private string _entityName = string.Empty;
    private string _organizationName = string.Empty;
    private DateTime _expiredTS;
    private AdminRoles[] _roles = Array.Empty<AdminRoles>();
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
    /// Tenancy name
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
    /// Tenancy ID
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
    /// Entity name
    /// </summary>
    public string EntityName
    {
        get => this._entityName;
        set
        {
            this._entityName = value;
            this.ChangedProperties.Add(nameof(EntityName));
        }
    }
    /// <summary>
    /// Organization name
    /// </summary>
    public string OrganizationName
    {
        get => this._organizationName;
        set
        {
            this._organizationName = value;
            this.ChangedProperties.Add(nameof(OrganizationName));
        }
    }
    /// <summary>
    /// Expiry timestamp
    /// </summary>
    public DateTime ExpiredTS
    {
        get => this._expiredTS;
        set
        {
            this._expiredTS = value;
            this.ChangedProperties.Add(nameof(ExpiredTS));
        }
    }
    /// <summary>
    /// Roles assigned with invitation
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
