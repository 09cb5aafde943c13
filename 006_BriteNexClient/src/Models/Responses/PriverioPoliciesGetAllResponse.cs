/*
 * Represents a page of PriverioPolicy items plus its paging fields. Each public setter keeps the
 * value in a private field and then notes the canonical property name in ChangedProperties, and
 * because NextLink/OdatanextLink and TotalCount/Odatacount share fields, a write through either
 * name of a pair is visible through the other.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /priverio/policies
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioPoliciesGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<PriverioPolicy>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
{
    /// <summary>
    /// Null until set; either property of the pair can set it.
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
    /// Array.Empty default keeps Value non-null before the first write.
    /// </summary>
    private PriverioPolicy[] _value = global::System.Array.Empty<PriverioPolicy>();
    public PriverioPolicy[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Case-insensitive set of assigned names; JsonIgnore keeps it out of serialized output.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
