namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /tenancies/{tenancy-id}/identity/applications/{identity-application-id}/repository/{object-type}/{object-id}/relationships
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class RepositoryRelationshipsGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<Relationship>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
{
    /// <summary>
    /// Backs both NextLink and OdatanextLink, so setting either one changes both.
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
            // Both aliases record "NextLink", so the change set holds one name whichever was set,
            // deserialization included.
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

    /// <summary>
    /// Backs TotalCount and Odatacount alike; both record "TotalCount".
    /// </summary>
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
    /// Starts empty, so a body without a value array reads as zero items.
    /// </summary>
    private Relationship[] _value = global::System.Array.Empty<Relationship>();
    public Relationship[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Not serialized. Case-insensitive set: repeated writes record a name once, and "nextlink"
    /// matches "NextLink".
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
