/*
 * Wraps one page of vault association entries with their paging data. Setters track assignment
 * rather than change: storing the same value again, or null, still records the property name in
 * ChangedProperties, and the JSON-facing duplicates record the same canonical names as their
 * counterparts.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /identity/associations
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityAssociationsGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<VaultAssociation>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
{
    /// <summary>
    /// Single storage for both NextLink and OdatanextLink; it stays null until either property is
    /// assigned.
    /// </summary>
    private string? _nextLink;
    [BriteNex.OpenApi.Common.Attributes.AliasAttribute("@odata.nextLink")]
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public string? NextLink
    {
        get => _nextLink;
        set
        {
            _nextLink = value;
            ChangedProperties.Add("NextLink");
        }
    }

    [global::System.Text.Json.Serialization.JsonPropertyName("@odata.nextLink")]
    [global::System.Text.Json.Serialization.JsonInclude]
    public string? OdatanextLink
    {
        get => _nextLink;
        set
        {
            _nextLink = value;
            ChangedProperties.Add("NextLink");
        }
    }

    private int? _totalCount;
    [BriteNex.OpenApi.Common.Attributes.AliasAttribute("@odata.count")]
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public int? TotalCount
    {
        get => _totalCount;
        set
        {
            _totalCount = value;
            ChangedProperties.Add("TotalCount");
        }
    }

    [global::System.Text.Json.Serialization.JsonPropertyName("@odata.count")]
    [global::System.Text.Json.Serialization.JsonInclude]
    public int? Odatacount
    {
        get => _totalCount;
        set
        {
            _totalCount = value;
            ChangedProperties.Add("TotalCount");
        }
    }

    /// <summary>
    /// Empty by default, so iterating Value on an instance that never received items yields zero
    /// elements.
    /// </summary>
    private VaultAssociation[] _value = global::System.Array.Empty<VaultAssociation>();
    public VaultAssociation[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Filled only by the setters; since fields are initialized directly, a newly built instance
    /// reports no changed properties.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
