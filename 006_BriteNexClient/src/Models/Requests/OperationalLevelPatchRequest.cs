using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OperationalLevelPatchRequest : IContract
{
    public OperationalLevel OperationalLevel
    {
        get => _operationalLevel;
        set
        {
            _operationalLevel = value;
            ChangedProperties.Add(nameof(OperationalLevel));
        }
    }

    private OperationalLevel _operationalLevel;

    public int MaxLagTime
    {
        get => _maxLagTime;
        set
        {
            _maxLagTime = value;
            ChangedProperties.Add(nameof(MaxLagTime));
        }
    }

    private int _maxLagTime;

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
