using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Contract for InheritedRoles model
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class InheritedRoles : IContract
{
    #region Private Fields

    private AdminRoles[]? _distributorRoles;
    private AdminRoles[]? _partnerRoles;
    private AdminRoles[]? _customerRoles;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    #endregion

    #region Public Properties

    /// <summary>
    /// Roles inherited from custom defined role by distributor
    /// </summary>
    [IncludeInResponse]
    [Nullable]
    public AdminRoles[]? DistributorRoles
    {
        get => this._distributorRoles;
        set
        {
            this._distributorRoles = value;
            this.ChangedProperties.Add(nameof(DistributorRoles));
        }
    }
    /// <summary>
    /// Roles inherited from custom defined role by parent partner
    /// </summary>
    [IncludeInResponse]
    [Nullable]
    public AdminRoles[]? PartnerRoles
    {
        get => this._partnerRoles;
        set
        {
            this._partnerRoles = value;
            this.ChangedProperties.Add(nameof(PartnerRoles));
        }
    }
    /// <summary>
    /// Roles inherited from custom defined role by partner
    /// </summary>
    [IncludeInResponse]
    [Nullable]
    public AdminRoles[]? CustomerRoles
    {
        get => this._customerRoles;
        set
        {
            this._customerRoles = value;
            this.ChangedProperties.Add(nameof(CustomerRoles));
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
