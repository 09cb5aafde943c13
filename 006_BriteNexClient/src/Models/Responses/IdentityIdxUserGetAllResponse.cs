/*
 * Models a page of IdxUser records: the user array, an optional link to more and an optional
 * total. Private fields back paired properties, and all setters log the canonical property name
 * into a case-insensitive ChangedProperties set so callers can see which fields were assigned.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /identity/idx/User
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityIdxUserGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<IdxUser>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
{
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
    /// Shares _totalCount with TotalCount; setting Odatacount to 3 then TotalCount to 7 leaves 7
    /// and one "TotalCount" entry.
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
    /// Empty rather than null before the first assignment.
    /// </summary>
    private IdxUser[] _value = global::System.Array.Empty<IdxUser>();
    public IdxUser[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// JsonIgnore stops the tracking set from being read or written as JSON.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
