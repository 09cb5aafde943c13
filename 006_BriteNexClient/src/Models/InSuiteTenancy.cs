using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InSuiteTenancy : IContract
{
    private Guid _id;
    private string _friendlyName = string.Empty;
    private byte[] _concurrencyToken = [];

    /// <summary>Unique identifier for the tenancy.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual Guid Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    public string FriendlyName
    {
        get => _friendlyName;
        set { _friendlyName = value; ChangedProperties.Add("FriendlyName"); }
    }

    /// <summary>Used for record change detection.</summary>
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    public Dictionary<string, object> DynamicProperties { get; set; } = [];

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
