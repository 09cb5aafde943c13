using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class LicensesPatchRequest : IContract
{
    [Nullable]
    public string? Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add(nameof(Name));
        }
    }

    private string? _name;

    public DateTime ExpiryTS
    {
        get => _expiryTS;
        set
        {
            _expiryTS = value;
            ChangedProperties.Add(nameof(ExpiryTS));
        }
    }

    private DateTime _expiryTS;

    public LicenseType Type
    {
        get => _type;
        set
        {
            _type = value;
            ChangedProperties.Add(nameof(Type));
        }
    }

    private LicenseType _type = LicenseType.Trial;

    public int MaxUsers
    {
        get => _maxUsers;
        set
        {
            _maxUsers = value;
            ChangedProperties.Add(nameof(MaxUsers));
        }
    }

    private int _maxUsers;

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            _isEnabled = value;
            ChangedProperties.Add(nameof(IsEnabled));
        }
    }

    private bool _isEnabled = true;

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
