/*
 * Carries one page of MappingGroup results: Value with the groups, NextLink with an optional
 * continuation link, TotalCount with an optional total. Each setter first stores its value and
 * then adds a name to ChangedProperties; the Odata-named twins write the same fields and add the
 * same names, so the set reflects fields, not properties.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /mapping/groups
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class MappingGroupsGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<MappingGroup>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
{
    /// <summary>
    /// Starts as Array.Empty, not null, and is not listed as changed.
    /// </summary>
    private MappingGroup[] _value = global::System.Array.Empty<MappingGroup>();
    public MappingGroup[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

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

    /// <summary>
    /// Any write here changes what TotalCount returns, as both use _totalCount.
    /// </summary>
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
    /// One entry per name at most, regardless of repeated or mixed-case additions.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
