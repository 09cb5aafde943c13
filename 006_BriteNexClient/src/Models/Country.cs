using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class Country : IContract
{
    private int _id;
    private string _name = string.Empty;
    private string _isO3166Alpha2 = string.Empty;
    private string _isO3166Alpha3 = string.Empty;
    private int? _telephoneCode;
    private bool _smsSupported = false;
    private string? _flag;
    private string? _flagUrl;
    private CountryTimezone[] _timezones = [];
    private int _timezonesCount;
    private byte[] _concurrencyToken = [];

    /// <summary>Primary key.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual int Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    /// <summary>English name of the country.</summary>
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }

    /// <summary>ISO 3166-1 alpha-2 country code (e.g. "GB").</summary>
    public string IsO3166Alpha2
    {
        get => _isO3166Alpha2;
        set { _isO3166Alpha2 = value; ChangedProperties.Add("IsO3166Alpha2"); }
    }

    /// <summary>ISO 3166-1 alpha-3 country code (e.g. "GBR").</summary>
    public string IsO3166Alpha3
    {
        get => _isO3166Alpha3;
        set { _isO3166Alpha3 = value; ChangedProperties.Add("IsO3166Alpha3"); }
    }

    /// <summary>International calling code (e.g. 44 for UK), if applicable.</summary>
    [Nullable]
    public int? TelephoneCode
    {
        get => _telephoneCode;
        set { _telephoneCode = value; ChangedProperties.Add("TelephoneCode"); }
    }

    /// <summary>Whether SMS delivery is supported for numbers in this country.</summary>
    public bool SmsSupported
    {
        get => _smsSupported;
        set { _smsSupported = value; ChangedProperties.Add("SmsSupported"); }
    }

    /// <summary>Flag glyph / emoji or short string used for display, when available.</summary>
    [Nullable]
    public string? Flag
    {
        get => _flag;
        set { _flag = value; ChangedProperties.Add("Flag"); }
    }

    /// <summary>URL of the country flag image, when available.</summary>
    [Nullable]
    public string? FlagUrl
    {
        get => _flagUrl;
        set { _flagUrl = value; ChangedProperties.Add("FlagUrl"); }
    }

    /// <summary>Timezones defined within this country.</summary>
    [AllowExpand]
    public CountryTimezone[] Timezones
    {
        get => _timezones;
        set { _timezones = value; ChangedProperties.Add("Timezones"); }
    }

    /// <summary>Number of timezones defined within this country.</summary>
    [JsonInclude]
    [Readonly]
    public virtual int TimezonesCount
    {
        get => _timezonesCount;
        private set { _timezonesCount = value; ChangedProperties.Add("TimezonesCount"); }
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
