using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models;

using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserInternalAttributes : IContract
{
    private string? _preferredLanguage;
    [Nullable]
    public string? PreferredLanguage
    {
        get => _preferredLanguage;
        set
        {
            _preferredLanguage = value;
            ChangedProperties.Add("PreferredLanguage");
        }
    }

    private int? _legacyClassification;
    [Nullable]
    public int? LegacyClassification
    {
        get => _legacyClassification;
        set
        {
            _legacyClassification = value;
            ChangedProperties.Add("LegacyClassification");
        }
    }

    private int? _legacyTenancyId;
    [Nullable]
    public int? LegacyTenancyId
    {
        get => _legacyTenancyId;
        set
        {
            _legacyTenancyId = value;
            ChangedProperties.Add("LegacyTenancyId");
        }
    }

    private Guid? _legacyConnectorGuid;
    [Nullable]
    public Guid? LegacyConnectorGuid
    {
        get => _legacyConnectorGuid;
        set
        {
            _legacyConnectorGuid = value;
            ChangedProperties.Add("LegacyConnectorGuid");
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add("ConcurrencyToken");
        }
    }

    private byte[] _concurrencyToken = [];

    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
