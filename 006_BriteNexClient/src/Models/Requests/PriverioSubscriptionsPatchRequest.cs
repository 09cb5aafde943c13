using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioSubscriptionsPatchRequest : IContract
{
    [Nullable]
    public string? ClientState
    {
        get => _clientState;
        set
        {
            _clientState = value;
            ChangedProperties.Add(nameof(ClientState));
        }
    }

    private string? _clientState;

    [Nullable]
    public string? RemoteSubscriptionId
    {
        get => _remoteSubscriptionId;
        set
        {
            _remoteSubscriptionId = value;
            ChangedProperties.Add(nameof(RemoteSubscriptionId));
        }
    }

    private string? _remoteSubscriptionId;

    [Nullable]
    public DateTime? RemoteSubscriptionExpiryTS
    {
        get => _remoteSubscriptionExpiryTS;
        set
        {
            _remoteSubscriptionExpiryTS = value;
            ChangedProperties.Add(nameof(RemoteSubscriptionExpiryTS));
        }
    }

    private DateTime? _remoteSubscriptionExpiryTS;

    [Nullable]
    public string? RemoteUserObjectIdHash
    {
        get => _remoteUserObjectIdHash;
        set
        {
            _remoteUserObjectIdHash = value;
            ChangedProperties.Add(nameof(RemoteUserObjectIdHash));
        }
    }

    private string? _remoteUserObjectIdHash;

    [Nullable]
    public DateTime? ExpiryTS
    {
        get => _expiryTS;
        set
        {
            _expiryTS = value;
            ChangedProperties.Add(nameof(ExpiryTS));
        }
    }

    private DateTime? _expiryTS;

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
