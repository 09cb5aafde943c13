using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models;

using BriteNex.Client.Enums;

using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AssociatedContact : IContract
{
    public Name Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add("Name");
        }
    }

    private ContactRelationshipType? _relationship;
    [Nullable]
    public ContactRelationshipType? Relationship
    {
        get => _relationship;
        set
        {
            _relationship = value;
            ChangedProperties.Add("Relationship");
        }
    }

    private string? _emailAddress;
    [Nullable]
    public string? EmailAddress
    {
        get => _emailAddress;
        set
        {
            _emailAddress = value;
            ChangedProperties.Add("EmailAddress");
        }
    }

    public Telephone TelephoneNumbers
    {
        get => _telephoneNumbers;
        set
        {
            _telephoneNumbers = value;
            ChangedProperties.Add("TelephoneNumbers");
        }
    }

    public Address Address
    {
        get => _address;
        set
        {
            _address = value;
            ChangedProperties.Add("Address");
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

    private Name _name = new();
    private Telephone _telephoneNumbers = new();
    private Address _address = new();
    private byte[] _concurrencyToken = [];

    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
