/*
 * Holds one page of authentication challenge results deserialized with System.Text.Json: the
 * items, an optional link to the following page and an optional total. Every setter writes its
 * backing field and then records a canonical property name in ChangedProperties, so callers can
 * tell which values were actually assigned.
 */
namespace BriteNex.Client.Models.Responses;

/// <summary>
/// Response model for POST /authentication/challenges
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationChallengesPostResponse : BriteNex.OpenApi.Common.Interfaces.ICollectionResponse<AuthenticationChallenge>, BriteNex.OpenApi.Common.Interfaces.ICollectionResponse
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
    /// Starts as a zero-length array, so Value is not null on a fresh instance; the initializer
    /// writes the field directly, leaving ChangedProperties empty.
    /// </summary>
    private AuthenticationChallenge[] _value = global::System.Array.Empty<AuthenticationChallenge>();
    public AuthenticationChallenge[] Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
}
