using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models;

using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserGeneralAttributes : IContract
{
    private string? _companyName;
    [Nullable]
    public string? CompanyName
    {
        get => _companyName;
        set
        {
            _companyName = value;
            ChangedProperties.Add("CompanyName");
        }
    }

    private string? _displayName;
    [Nullable]
    public string? DisplayName
    {
        get => _displayName;
        set
        {
            _displayName = value;
            ChangedProperties.Add("DisplayName");
        }
    }

    private MultiValueStringAttribute[] _forwardingEmailAddresses = [];
    public MultiValueStringAttribute[] ForwardingEmailAddresses
    {
        get => _forwardingEmailAddresses;
        set
        {
            _forwardingEmailAddresses = value;
            ChangedProperties.Add("ForwardingEmailAddresses");
        }
    }

    private string? _description;
    [Nullable]
    public string? Description
    {
        get => _description;
        set
        {
            _description = value;
            ChangedProperties.Add("Description");
        }
    }

    private Name _legalName = new();
    public Name LegalName
    {
        get => _legalName;
        set
        {
            _legalName = value;
            ChangedProperties.Add("LegalName");
        }
    }

    private Note _notes = new();
    public Note Notes
    {
        get => _notes;
        set
        {
            _notes = value;
            ChangedProperties.Add("Notes");
        }
    }

    private Picture _photo = new();
    public Picture Photo
    {
        get => _photo;
        set
        {
            _photo = value;
            ChangedProperties.Add("Photo");
        }
    }

    private Name _preferredName = new();
    public Name PreferredName
    {
        get => _preferredName;
        set
        {
            _preferredName = value;
            ChangedProperties.Add("PreferredName");
        }
    }

    private string? _purpose;
    [Nullable]
    public string? Purpose
    {
        get => _purpose;
        set
        {
            _purpose = value;
            ChangedProperties.Add("Purpose");
        }
    }

    private Address _workAddress = new();
    public Address WorkAddress
    {
        get => _workAddress;
        set
        {
            _workAddress = value;
            ChangedProperties.Add("WorkAddress");
        }
    }

    private MultiValueStringAttribute[] _workEmailAddresses = [];
    public MultiValueStringAttribute[] WorkEmailAddresses
    {
        get => _workEmailAddresses;
        set
        {
            _workEmailAddresses = value;
            ChangedProperties.Add("WorkEmailAddresses");
        }
    }

    private Telephone _workTelephoneNumbers = new();
    public Telephone WorkTelephoneNumbers
    {
        get => _workTelephoneNumbers;
        set
        {
            _workTelephoneNumbers = value;
            ChangedProperties.Add("WorkTelephoneNumbers");
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add("ConcurrencyToken");
        }
    }

    private byte[] _concurrencyToken = [];

    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
