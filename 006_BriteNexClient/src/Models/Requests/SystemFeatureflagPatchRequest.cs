using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemFeatureflagPatchRequest : IContract
{
    public bool Enabled
    {
        get => _enabled;
        set
        {
            _enabled = value;
            ChangedProperties.Add(nameof(Enabled));
        }
    }

    private bool _enabled;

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
