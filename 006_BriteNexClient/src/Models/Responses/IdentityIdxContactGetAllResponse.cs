/*
 * Represents a page of IdxContact items plus paging data. NextLink/OdatanextLink and
 * TotalCount/Odatacount are two names over the same two fields: the JSON names "@odata.nextLink"
 * and "@odata.count" are bound to the Odata-prefixed twins, while the plain ones carry
 * AliasAttribute with the same keys.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /identity/idx/Contact
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityIdxContactGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<IdxContact>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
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

    /// <summary>
    /// Nullable, so an unassigned count stays null instead of turning into zero.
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

    private IdxContact[] _value = global::System.Array.Empty<IdxContact>();
    public IdxContact[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Example: setting NextLink, then OdatanextLink, then TotalCount leaves two entries,
    /// "NextLink" and "TotalCount".
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
