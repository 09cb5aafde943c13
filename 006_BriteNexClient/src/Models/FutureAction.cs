using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models;

using BriteNex.Client.Enums;

using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class FutureAction : IContract
{
    private Guid _id;
    public Guid Id
    {
        get => _id;
        set
        {
            _id = value;
            ChangedProperties.Add("Id");
        }
    }

    private Guid _cloudVaultId;
    public Guid CloudVaultId
    {
        get => _cloudVaultId;
        set
        {
            _cloudVaultId = value;
            ChangedProperties.Add("CloudVaultId");
        }
    }

    private string _attributeName = string.Empty;
    public string AttributeName
    {
        get => _attributeName;
        set
        {
            _attributeName = value;
            ChangedProperties.Add("AttributeName");
        }
    }

    private string _value = string.Empty;
    public string Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    private FutureActionStatus _status;
    public FutureActionStatus Status
    {
        get => _status;
        set
        {
            _status = value;
            ChangedProperties.Add("Status");
        }
    }

    private DateTime _actionTS;
    public DateTime ActionTS
    {
        get => _actionTS;
        set
        {
            _actionTS = value;
            ChangedProperties.Add("ActionTS");
        }
    }

    private Guid _gCRFilterId;
    public Guid GCRFilterId
    {
        get => _gCRFilterId;
        set
        {
            _gCRFilterId = value;
            ChangedProperties.Add("GCRFilterId");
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
