using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class Language : IContract
{
    private Guid _id;
    private string _name = string.Empty;
    private string _isoCode = string.Empty;
    private string _locale = string.Empty;
    private bool _supportedAsSystem = false;
    private byte[] _concurrencyToken = [];

    /// <summary>Unique identifier for this language.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual Guid Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    /// <summary>The human-readable name of this language.</summary>
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }

    /// <summary>ISO language code.</summary>
    public string IsoCode
    {
        get => _isoCode;
        set { _isoCode = value; ChangedProperties.Add("IsoCode"); }
    }

    /// <summary>e.g. "en", "de", "cn", "ko"</summary>
    public string Locale
    {
        get => _locale;
        set { _locale = value; ChangedProperties.Add("Locale"); }
    }

    /// <summary>Is this language supported on InSuite as a 'system' language? I.e system record details, not custom inputted records can be translated into this language.</summary>
    public bool SupportedAsSystem
    {
        get => _supportedAsSystem;
        set { _supportedAsSystem = value; ChangedProperties.Add("SupportedAsSystem"); }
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
