namespace BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Text.Json.Serialization;
using System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Web;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxGroupInternalAttributes: IContract
{
    private string _preferredLanguage;
    private int? _legacyClassification;
    private int? _legacyTenancyId;
    private Guid? _legacyConnectorGuid;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    [Nullable]
    public string? PreferredLanguage
    {
        get => _preferredLanguage;
        set
        {
            _preferredLanguage = value;
            ChangedProperties.Add(nameof(PreferredLanguage));
        }
    }

    [Nullable]
    public int? LegacyClassification
    {
        get => _legacyClassification;
        set
        {
            _legacyClassification = value;
            ChangedProperties.Add(nameof(LegacyClassification));
        }
    }

    [Nullable]
    public int? LegacyTenancyId
    {
        get => _legacyTenancyId;
        set
        {
            _legacyTenancyId = value;
            ChangedProperties.Add(nameof(LegacyTenancyId));
        }
    }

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
