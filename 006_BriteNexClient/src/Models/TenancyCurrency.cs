using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyCurrency : IContract
{
    private Guid _currencyId;
    private Guid _tenancyId;
    private decimal _rate;
    private bool _isDefault = false;
    private Currency _currency = new();
    private byte[] _concurrencyToken = [];

    /// <summary>Currency to give a rate for.</summary>
    [DefaultOrderProperty]
    public Guid CurrencyId
    {
        get => _currencyId;
        set { _currencyId = value; ChangedProperties.Add("CurrencyId"); }
    }

    /// <summary>Tenancy to assign a currency to.</summary>
    public Guid TenancyId
    {
        get => _tenancyId;
        set { _tenancyId = value; ChangedProperties.Add("TenancyId"); }
    }

    /// <summary>Exchange rate between the default currency and this currency.</summary>
    public decimal Rate
    {
        get => _rate;
        set { _rate = value; ChangedProperties.Add("Rate"); }
    }

    /// <summary>Is this the default currency? These I.e. Product prices are to be treated as being in this currency.</summary>
    public bool IsDefault
    {
        get => _isDefault;
        set { _isDefault = value; ChangedProperties.Add("IsDefault"); }
    }

    /// <summary>Available when expanded. Related Currency.</summary>
    public Currency Currency
    {
        get => _currency;
        set { _currency = value; ChangedProperties.Add("Currency"); }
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
