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
public class IDxUserPersonalAttributes: IContract
{
    private string _aboutMe;
    private SocialIdentities _socialIdentities = new SocialIdentities();
    private MultiValueStringAttribute[] _interests = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _skills = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _sites = Array.Empty<MultiValueStringAttribute>();
    private DateTime? _dateOfBirth;
    private AssociatedContact _emergencyContact = new AssociatedContact();
    private GenderType? _gender;
    private Telephone _telephoneNumbers = new Telephone();
    private MultiValueStringAttribute[] _emailAddresses = Array.Empty<MultiValueStringAttribute>();
    private string _socialIdentificationNumber;
    private AgeBandType? _ageBand;
    private Address _address = new Address();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    [Nullable]
    public string? AboutMe
    {
        get => _aboutMe;
        set
        {
            _aboutMe = value;
            ChangedProperties.Add(nameof(AboutMe));
        }
    }

    public SocialIdentities SocialIdentities
    {
        get => _socialIdentities;
        set
        {
            _socialIdentities = value;
            ChangedProperties.Add(nameof(SocialIdentities));
        }
    }

    public MultiValueStringAttribute[] Interests
    {
        get => _interests;
        set
        {
            _interests = value;
            ChangedProperties.Add(nameof(Interests));
        }
    }

    public MultiValueStringAttribute[] Skills
    {
        get => _skills;
        set
        {
            _skills = value;
            ChangedProperties.Add(nameof(Skills));
        }
    }

    public MultiValueStringAttribute[] Sites
    {
        get => _sites;
        set
        {
            _sites = value;
            ChangedProperties.Add(nameof(Sites));
        }
    }

    [Nullable]
    public DateTime? DateOfBirth
    {
        get => _dateOfBirth;
        set
        {
            _dateOfBirth = value;
            ChangedProperties.Add(nameof(DateOfBirth));
        }
    }

    public AssociatedContact EmergencyContact
    {
        get => _emergencyContact;
        set
        {
            _emergencyContact = value;
            ChangedProperties.Add(nameof(EmergencyContact));
        }
    }

    [Nullable]
    public GenderType? Gender
    {
        get => _gender;
        set
        {
            _gender = value;
            ChangedProperties.Add(nameof(Gender));
        }
    }

    public Telephone TelephoneNumbers
    {
        get => _telephoneNumbers;
        set
        {
            _telephoneNumbers = value;
            ChangedProperties.Add(nameof(TelephoneNumbers));
        }
    }

    public MultiValueStringAttribute[] EmailAddresses
    {
        get => _emailAddresses;
        set
        {
            _emailAddresses = value;
            ChangedProperties.Add(nameof(EmailAddresses));
        }
    }

    [Nullable]
    public string? SocialIdentificationNumber
    {
        get => _socialIdentificationNumber;
        set
        {
            _socialIdentificationNumber = value;
            ChangedProperties.Add(nameof(SocialIdentificationNumber));
        }
    }

    [Nullable]
    public AgeBandType? AgeBand
    {
        get => _ageBand;
        set
        {
            _ageBand = value;
            ChangedProperties.Add(nameof(AgeBand));
        }
    }

    public Address Address
    {
        get => _address;
        set
        {
            _address = value;
            ChangedProperties.Add(nameof(Address));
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
