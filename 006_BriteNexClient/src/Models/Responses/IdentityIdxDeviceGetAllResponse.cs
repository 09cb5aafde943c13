/*
 * Models a page of IdxDevice results with the item array, an optional next-page link and an
 * optional total count. Each pair of public properties shares one private field, so reading either
 * name gives the same value, and every write appends the canonical name to ChangedProperties.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for GET /identity/idx/Device
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityIdxDeviceGetAllResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<IdxDevice>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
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
    /// Writes through this JSON-bound setter land in _totalCount and register under "TotalCount",
    /// so consumers check one name regardless of which property was used.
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
    /// Initialized to Array.Empty, a shared zero-length instance, instead of null.
    /// </summary>
    private IdxDevice[] _value = global::System.Array.Empty<IdxDevice>();
    public IdxDevice[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Case-insensitive HashSet; a second write of the same property adds nothing to the set but
    /// still replaces the stored value.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
