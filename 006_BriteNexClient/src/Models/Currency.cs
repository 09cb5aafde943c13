using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class Currency : IContract
{
    private Guid _id;
    private string _localName = string.Empty;
    private string _iso = string.Empty;
    private string _symbol = string.Empty;
    private CurrencyPosition _position;
    private string _delimiter = string.Empty;
    private byte[] _concurrencyToken = [];

    /// <summary>Unique identifier for the currency.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual Guid Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    public string LocalName
    {
        get => _localName;
        set { _localName = value; ChangedProperties.Add("LocalName"); }
    }

    /// <summary>The 3-character ISO 4217 currency code.</summary>
    public string Iso
    {
        get => _iso;
        set { _iso = value; ChangedProperties.Add("Iso"); }
    }

    /// <summary>The 1 or 2 character symbol used to denote the currency.</summary>
    public string Symbol
    {
        get => _symbol;
        set { _symbol = value; ChangedProperties.Add("Symbol"); }
    }

    /// <summary>Where the symbol is presented e.g. $10.00 or 10.00$.</summary>
    public CurrencyPosition Position
    {
        get => _position;
        set { _position = value; ChangedProperties.Add("Position"); }
    }

    /// <summary>Used to delimit the thousands portion of a monetary value e.g. 111,234,324.00 (comma used as delimiter).</summary>
    public string Delimiter
    {
        get => _delimiter;
        set { _delimiter = value; ChangedProperties.Add("Delimiter"); }
    }

    /// <summary>Used for record change detection.</summary>
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    public Dictionary<string, object> DynamicProperties { get; set; } = [];

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
