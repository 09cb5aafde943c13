using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models.Responses;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AzureApplicationsGetAllResponse
{
    public AzureApplication[] Value
    {
        get => _value;
        set { _value = value; ChangedProperties.Add(nameof(Value)); }
    }
    private AzureApplication[] _value = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
