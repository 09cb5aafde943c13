namespace BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.ComponentModel;
using global::System.Text.Json.Serialization;
using System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Web;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxGroupGeneralAttributes: IContract
{
    private bool? _autoSubscribe;
    private string _companyName;
    private string _department;
    private string _description;
    private string _displayName;
    private MultiValueStringAttribute[] _emailAddresses = Array.Empty<MultiValueStringAttribute>();
    private string _name;
    private Picture _photo = new Picture();
    private Note _notes = new Note();
    private Address _address = new Address();
    private bool? _hideMembership;
    private MultiValueGuidAttribute[] _members = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _owners = Array.Empty<MultiValueGuidAttribute>();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    [Nullable]
    public bool? AutoSubscribe
    {
        get => _autoSubscribe;
        set
        {
            _autoSubscribe = value;
            ChangedProperties.Add(nameof(AutoSubscribe));
        }
    }

    [Nullable]
    public string? CompanyName
    {
        get => _companyName;
        set
        {
            _companyName = value;
            ChangedProperties.Add(nameof(CompanyName));
        }
    }

    [Nullable]
    public string? Department
    {
        get => _department;
        set
        {
            _department = value;
            ChangedProperties.Add(nameof(Department));
        }
    }

    [Nullable]
    public string? Description
    {
        get => _description;
        set
        {
            _description = value;
            ChangedProperties.Add(nameof(Description));
        }
    }

    [Nullable]
    public string? DisplayName
    {
        get => _displayName;
        set
        {
            _displayName = value;
            ChangedProperties.Add(nameof(DisplayName));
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
    public string? Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add(nameof(Name));
        }
    }

    public Picture Photo
    {
        get => _photo;
        set
        {
            _photo = value;
            ChangedProperties.Add(nameof(Photo));
        }
    }

    public Note Notes
    {
        get => _notes;
        set
        {
            _notes = value;
            ChangedProperties.Add(nameof(Notes));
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

    [Nullable]
    public bool? HideMembership
    {
        get => _hideMembership;
        set
        {
            _hideMembership = value;
            ChangedProperties.Add(nameof(HideMembership));
        }
    }

    public MultiValueGuidAttribute[] Members
    {
        get => _members;
        set
        {
            _members = value;
            ChangedProperties.Add(nameof(Members));
        }
    }

    public MultiValueGuidAttribute[] Owners
    {
        get => _owners;
        set
        {
            _owners = value;
            ChangedProperties.Add(nameof(Owners));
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
