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
public class IDxUserAttributesContainer: IContract
{
    private IDxUserInternalAttributes _internal = new IDxUserInternalAttributes();
    private IDxUserGeneralAttributes _general = new IDxUserGeneralAttributes();
    private IDxUserMicrosoftAttributes _microsoft = new IDxUserMicrosoftAttributes();
    private IDxUserMicrosoftExchangeAttributes _microsoftExchange = new IDxUserMicrosoftExchangeAttributes();
    private IDxUserHumanResourceAttributes _humanResource = new IDxUserHumanResourceAttributes();
    private IDxUserStudentRecordAttributes _studentRecord = new IDxUserStudentRecordAttributes();
    private IDxUserPersonalAttributes _personal = new IDxUserPersonalAttributes();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    public IDxUserInternalAttributes Internal
    {
        get => _internal;
        set
        {
            _internal = value;
            ChangedProperties.Add(nameof(Internal));
        }
    }

    public IDxUserGeneralAttributes General
    {
        get => _general;
        set
        {
            _general = value;
            ChangedProperties.Add(nameof(General));
        }
    }

    public IDxUserMicrosoftAttributes Microsoft
    {
        get => _microsoft;
        set
        {
            _microsoft = value;
            ChangedProperties.Add(nameof(Microsoft));
        }
    }

    public IDxUserMicrosoftExchangeAttributes MicrosoftExchange
    {
        get => _microsoftExchange;
        set
        {
            _microsoftExchange = value;
            ChangedProperties.Add(nameof(MicrosoftExchange));
        }
    }

    public IDxUserHumanResourceAttributes HumanResource
    {
        get => _humanResource;
        set
        {
            _humanResource = value;
            ChangedProperties.Add(nameof(HumanResource));
        }
    }

    public IDxUserStudentRecordAttributes StudentRecord
    {
        get => _studentRecord;
        set
        {
            _studentRecord = value;
            ChangedProperties.Add(nameof(StudentRecord));
        }
    }

    public IDxUserPersonalAttributes Personal
    {
        get => _personal;
        set
        {
            _personal = value;
            ChangedProperties.Add(nameof(Personal));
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
