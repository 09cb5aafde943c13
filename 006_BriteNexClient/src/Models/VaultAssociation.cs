namespace BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Text.Json.Serialization;
using System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Web;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class VaultAssociation: IContract
{
    private string _attribute = string.Empty;
    private AttributeType _attributeType;
    private IDxType _objectType;
    private Guid _value;
    private bool _isPrimary;
    private int _count;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    public string Attribute
    {
        get => _attribute;
        set
        {
            _attribute = value;
            ChangedProperties.Add(nameof(Attribute));
        }
    }

    public AttributeType AttributeType
    {
        get => _attributeType;
        set
        {
            _attributeType = value;
            ChangedProperties.Add(nameof(AttributeType));
        }
    }

    public IDxType ObjectType
    {
        get => _objectType;
        set
        {
            _objectType = value;
            ChangedProperties.Add(nameof(ObjectType));
        }
    }

    public Guid Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add(nameof(Value));
        }
    }

    public bool IsPrimary
    {
        get => _isPrimary;
        set
        {
            _isPrimary = value;
            ChangedProperties.Add(nameof(IsPrimary));
        }
    }

    public int Count
    {
        get => _count;
        set
        {
            _count = value;
            ChangedProperties.Add(nameof(Count));
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    /// <summary>
    ///     Tracks the properties that have been changed on this contract. By default this contains no items, but as members
    ///     are added/removed they are marked changed and then will get serialized in subsequent request
    /// </summary>
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
