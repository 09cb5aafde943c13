using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models;

/// <summary>
/// Microsoft attributes section for the IdmGroup object type.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxGroupMicrosoftAttributes : global::BriteNex.OpenApi.Common.Interfaces.IContract {
    /// <summary>
    /// Type of Active Directory group.
    /// </summary>
    [Nullable]
    public int? GroupType { get => _groupType; set { _groupType = value; ChangedProperties.Add("GroupType"); } }
    /// <summary>
    /// Comment provided in dsAdminGroup.
    /// </summary>
    [Nullable]
    public string? Info { get => _info; set { _info = value; ChangedProperties.Add("Info"); } }
    /// <summary>
    /// AD sync enabled for this group.
    /// </summary>
    [Nullable]
    public bool? AdSyncEnabled { get => _adSyncEnabled; set { _adSyncEnabled = value; ChangedProperties.Add("AdSyncEnabled"); } }
    /// <summary>
    /// Common name (CN).
    /// </summary>
    [Nullable]
    public string? CommonName { get => _commonName; set { _commonName = value; ChangedProperties.Add("CommonName"); } }
    /// <summary>
    /// Distinguished name (DN).
    /// </summary>
    [Nullable]
    public string? DistinguishedName { get => _distinguishedName; set { _distinguishedName = value; ChangedProperties.Add("DistinguishedName"); } }
    /// <summary>
    /// Fully qualified domain name.
    /// </summary>
    [Nullable]
    public string? DomainName { get => _domainName; set { _domainName = value; ChangedProperties.Add("DomainName"); } }
    /// <summary>
    /// AD object GUIDs.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueApplicationAttribute[] ObjectGuids { get => _objectGuids; set { _objectGuids = value; ChangedProperties.Add("ObjectGuids"); } }
    /// <summary>
    /// AD object SIDs.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] ObjectSIDs { get => _objectSIDs; set { _objectSIDs = value; ChangedProperties.Add("ObjectSIDs"); } }
    /// <summary>
    /// SAM account name.
    /// </summary>
    [Nullable]
    public string? SamAccountName { get => _samAccountName; set { _samAccountName = value; ChangedProperties.Add("SamAccountName"); } }
    /// <summary>
    /// Flag indicating whether the group is archived.
    /// </summary>
    [Nullable]
    public bool? Archived { get => _archived; set { _archived = value; ChangedProperties.Add("Archived"); } }
    /// <summary>
    /// Theme for rich group experience.
    /// </summary>
    [Nullable]
    public string? Theme { get => _theme; set { _theme = value; ChangedProperties.Add("Theme"); } }
    /// <summary>
    /// Group visibility level.
    /// </summary>
    [Nullable]
    public string? Visibility { get => _visibility; set { _visibility = value; ChangedProperties.Add("Visibility"); } }
    /// <summary>
    /// Object managing this group.
    /// </summary>
    [Nullable]
    public global::System.Guid? ManagedBy { get => _managedBy; set { _managedBy = value; ChangedProperties.Add("ManagedBy"); } }
    /// <summary>
    /// Concurrency control token.  System populated -- not modifiable in apply statements.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    private int? _groupType;
    private string? _info;
    private bool? _adSyncEnabled;
    private string? _commonName;
    private string? _distinguishedName;
    private string? _domainName;
    private MultiValueApplicationAttribute[] _objectGuids = Array.Empty<MultiValueApplicationAttribute>();
    private MultiValueStringAttribute[] _objectSIDs = Array.Empty<MultiValueStringAttribute>();
    private string? _samAccountName;
    private bool? _archived;
    private string? _theme;
    private string? _visibility;
    private Guid? _managedBy;
    private byte[] _concurrencyToken = Array.Empty<byte>();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
}
