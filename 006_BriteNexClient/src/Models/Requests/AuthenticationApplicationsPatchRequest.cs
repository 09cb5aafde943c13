using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationApplicationsPatchRequest : IContract
{
    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add(nameof(Name));
        }
    }

    private string _name = string.Empty;

    public string ShortName
    {
        get => _shortName;
        set
        {
            _shortName = value;
            ChangedProperties.Add(nameof(ShortName));
        }
    }

    private string _shortName = string.Empty;

    public string Description
    {
        get => _description;
        set
        {
            _description = value;
            ChangedProperties.Add(nameof(Description));
        }
    }

    private string _description = string.Empty;

    [Nullable]
    public string? ConnectionData
    {
        get => _connectionData;
        set
        {
            _connectionData = value;
            ChangedProperties.Add(nameof(ConnectionData));
        }
    }

    private string? _connectionData;

    [Nullable]
    public Guid? LegacyConnectorGuid
    {
        get => _legacyConnectorGuid;
        set
        {
            _legacyConnectorGuid = value;
            ChangedProperties.Add(nameof(LegacyConnectorGuid));
        }
    }

    private Guid? _legacyConnectorGuid;

    [IncludeInResponse]
    [Nullable]
    public Guid? GcrId
    {
        get => _gcrId;
        set
        {
            _gcrId = value;
            ChangedProperties.Add(nameof(GcrId));
        }
    }

    private Guid? _gcrId;

    [IncludeInResponse]
    [Nullable]
    public bool? IsHrdEnabled
    {
        get => _isHrdEnabled;
        set
        {
            _isHrdEnabled = value;
            ChangedProperties.Add(nameof(IsHrdEnabled));
        }
    }

    private bool? _isHrdEnabled;

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    private byte[] _concurrencyToken = Array.Empty<byte>();

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } =
        new(StringComparer.OrdinalIgnoreCase);
}
