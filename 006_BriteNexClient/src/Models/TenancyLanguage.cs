using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyLanguage : IContract
{
    private Guid _languageId;
    private Guid _tenancyId;
    private bool _isEnabled;
    private bool _isSystem = false;
    private bool _isDefault;
    private Language _language = new();
    private byte[] _concurrencyToken = [];

    /// <summary>Language to allow for a Tenancy.</summary>
    [DefaultOrderProperty]
    public Guid LanguageId
    {
        get => _languageId;
        set { _languageId = value; ChangedProperties.Add("LanguageId"); }
    }

    /// <summary>Tenancy to allow a language for.</summary>
    public Guid TenancyId
    {
        get => _tenancyId;
        set { _tenancyId = value; ChangedProperties.Add("TenancyId"); }
    }

    /// <summary>Is this language enabled on the tenancy?</summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set { _isEnabled = value; ChangedProperties.Add("IsEnabled"); }
    }

    /// <summary>Is this language available for use with system records e.g. Postage services?</summary>
    public bool IsSystem
    {
        get => _isSystem;
        set { _isSystem = value; ChangedProperties.Add("IsSystem"); }
    }

    /// <summary>Is this the default language? These I.e. System translatable columns are to be treated as being in this language.</summary>
    public bool IsDefault
    {
        get => _isDefault;
        set { _isDefault = value; ChangedProperties.Add("IsDefault"); }
    }

    /// <summary>Available when expanded. Related Language.</summary>
    public Language Language
    {
        get => _language;
        set { _language = value; ChangedProperties.Add("Language"); }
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
