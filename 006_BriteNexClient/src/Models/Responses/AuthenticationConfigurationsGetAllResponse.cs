using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models.Responses;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationConfigurationsGetAllResponse : ICollectionResponse<AuthenticationConfiguration>
{
    [Nullable]
    [JsonPropertyName("@odata.nextLink")]
    public string? NextLink
    {
        get => _nextLink;
        set { _nextLink = value; ChangedProperties.Add(nameof(NextLink)); }
    }
    private string? _nextLink;

    [Nullable]
    [JsonPropertyName("@odata.count")]
    public int? TotalCount
    {
        get => _totalCount;
        set { _totalCount = value; ChangedProperties.Add(nameof(TotalCount)); }
    }
    private int? _totalCount;

    public AuthenticationConfiguration[] Value
    {
        get => _value;
        set { _value = value; ChangedProperties.Add(nameof(Value)); }
    }
    private AuthenticationConfiguration[] _value = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
