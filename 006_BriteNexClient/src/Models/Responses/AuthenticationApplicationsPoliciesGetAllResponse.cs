using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models.Responses;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationApplicationsPoliciesGetAllResponse : ICollectionResponse<AuthenticationApplicationPolicy>
{
    /// <inheritdoc />
    [Alias("@odata.nextLink")]
    [Nullable]
    public string? NextLink
    {
        get => _nextLink;
        set { _nextLink = value; ChangedProperties.Add(nameof(NextLink)); }
    }
    private string? _nextLink;

    [JsonPropertyName("@odata.nextLink")]
    [JsonInclude]
    public string? OdatanextLink
    {
        get => _nextLink;
        set { _nextLink = value; ChangedProperties.Add(nameof(NextLink)); }
    }

    /// <inheritdoc />
    [Alias("@odata.count")]
    [Nullable]
    public int? TotalCount
    {
        get => _totalCount;
        set { _totalCount = value; ChangedProperties.Add(nameof(TotalCount)); }
    }
    private int? _totalCount;

    [JsonPropertyName("@odata.count")]
    [JsonInclude]
    public int? Odatacount
    {
        get => _totalCount;
        set { _totalCount = value; ChangedProperties.Add(nameof(TotalCount)); }
    }

    public AuthenticationApplicationPolicy[] Value
    {
        get => _value;
        set { _value = value; ChangedProperties.Add(nameof(Value)); }
    }
    private AuthenticationApplicationPolicy[] _value = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
