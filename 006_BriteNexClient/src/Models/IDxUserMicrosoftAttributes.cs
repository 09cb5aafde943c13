using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models;

using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserMicrosoftAttributes : IContract
{
    private bool? _adSyncEnabled;
    [Nullable]
    public bool? AdSyncEnabled
    {
        get => _adSyncEnabled;
        set
        {
            _adSyncEnabled = value;
            ChangedProperties.Add("AdSyncEnabled");
        }
    }

    private string? _commonName;
    [Nullable]
    public string? CommonName
    {
        get => _commonName;
        set
        {
            _commonName = value;
            ChangedProperties.Add("CommonName");
        }
    }

    private string? _distinguishedName;
    [Nullable]
    public string? DistinguishedName
    {
        get => _distinguishedName;
        set
        {
            _distinguishedName = value;
            ChangedProperties.Add("DistinguishedName");
        }
    }

    private string? _domainName;
    [Nullable]
    public string? DomainName
    {
        get => _domainName;
        set
        {
            _domainName = value;
            ChangedProperties.Add("DomainName");
        }
    }

    private MultiValueApplicationAttribute[] _immutableIDs = [];
    public MultiValueApplicationAttribute[] ImmutableIDs
    {
        get => _immutableIDs;
        set
        {
            _immutableIDs = value;
            ChangedProperties.Add("ImmutableIDs");
        }
    }

    private string? _msDSCloudExtensionAttribute1;
    [Nullable]
    public string? MsDSCloudExtensionAttribute1
    {
        get => _msDSCloudExtensionAttribute1;
        set
        {
            _msDSCloudExtensionAttribute1 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute1");
        }
    }

    private string? _msDSCloudExtensionAttribute10;
    [Nullable]
    public string? MsDSCloudExtensionAttribute10
    {
        get => _msDSCloudExtensionAttribute10;
        set
        {
            _msDSCloudExtensionAttribute10 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute10");
        }
    }

    private string? _msDSCloudExtensionAttribute11;
    [Nullable]
    public string? MsDSCloudExtensionAttribute11
    {
        get => _msDSCloudExtensionAttribute11;
        set
        {
            _msDSCloudExtensionAttribute11 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute11");
        }
    }

    private string? _msDSCloudExtensionAttribute12;
    [Nullable]
    public string? MsDSCloudExtensionAttribute12
    {
        get => _msDSCloudExtensionAttribute12;
        set
        {
            _msDSCloudExtensionAttribute12 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute12");
        }
    }

    private string? _msDSCloudExtensionAttribute13;
    [Nullable]
    public string? MsDSCloudExtensionAttribute13
    {
        get => _msDSCloudExtensionAttribute13;
        set
        {
            _msDSCloudExtensionAttribute13 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute13");
        }
    }

    private string? _msDSCloudExtensionAttribute14;
    [Nullable]
    public string? MsDSCloudExtensionAttribute14
    {
        get => _msDSCloudExtensionAttribute14;
        set
        {
            _msDSCloudExtensionAttribute14 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute14");
        }
    }

    private string? _msDSCloudExtensionAttribute15;
    [Nullable]
    public string? MsDSCloudExtensionAttribute15
    {
        get => _msDSCloudExtensionAttribute15;
        set
        {
            _msDSCloudExtensionAttribute15 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute15");
        }
    }

    private string? _msDSCloudExtensionAttribute2;
    [Nullable]
    public string? MsDSCloudExtensionAttribute2
    {
        get => _msDSCloudExtensionAttribute2;
        set
        {
            _msDSCloudExtensionAttribute2 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute2");
        }
    }

    private string? _msDSCloudExtensionAttribute3;
    [Nullable]
    public string? MsDSCloudExtensionAttribute3
    {
        get => _msDSCloudExtensionAttribute3;
        set
        {
            _msDSCloudExtensionAttribute3 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute3");
        }
    }

    private string? _msDSCloudExtensionAttribute4;
    [Nullable]
    public string? MsDSCloudExtensionAttribute4
    {
        get => _msDSCloudExtensionAttribute4;
        set
        {
            _msDSCloudExtensionAttribute4 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute4");
        }
    }

    private string? _msDSCloudExtensionAttribute5;
    [Nullable]
    public string? MsDSCloudExtensionAttribute5
    {
        get => _msDSCloudExtensionAttribute5;
        set
        {
            _msDSCloudExtensionAttribute5 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute5");
        }
    }

    private string? _msDSCloudExtensionAttribute6;
    [Nullable]
    public string? MsDSCloudExtensionAttribute6
    {
        get => _msDSCloudExtensionAttribute6;
        set
        {
            _msDSCloudExtensionAttribute6 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute6");
        }
    }

    private string? _msDSCloudExtensionAttribute7;
    [Nullable]
    public string? MsDSCloudExtensionAttribute7
    {
        get => _msDSCloudExtensionAttribute7;
        set
        {
            _msDSCloudExtensionAttribute7 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute7");
        }
    }

    private string? _msDSCloudExtensionAttribute8;
    [Nullable]
    public string? MsDSCloudExtensionAttribute8
    {
        get => _msDSCloudExtensionAttribute8;
        set
        {
            _msDSCloudExtensionAttribute8 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute8");
        }
    }

    private string? _msDSCloudExtensionAttribute9;
    [Nullable]
    public string? MsDSCloudExtensionAttribute9
    {
        get => _msDSCloudExtensionAttribute9;
        set
        {
            _msDSCloudExtensionAttribute9 = value;
            ChangedProperties.Add("MsDSCloudExtensionAttribute9");
        }
    }

    private string? _info;
    [Nullable]
    public string? Info
    {
        get => _info;
        set
        {
            _info = value;
            ChangedProperties.Add("Info");
        }
    }

    private MultiValueApplicationAttribute[] _objectGuids = [];
    public MultiValueApplicationAttribute[] ObjectGuids
    {
        get => _objectGuids;
        set
        {
            _objectGuids = value;
            ChangedProperties.Add("ObjectGuids");
        }
    }

    private MultiValueStringAttribute[] _objectSIDs = [];
    public MultiValueStringAttribute[] ObjectSIDs
    {
        get => _objectSIDs;
        set
        {
            _objectSIDs = value;
            ChangedProperties.Add("ObjectSIDs");
        }
    }

    private string? _samAccountName;
    [Nullable]
    public string? SamAccountName
    {
        get => _samAccountName;
        set
        {
            _samAccountName = value;
            ChangedProperties.Add("SamAccountName");
        }
    }

    private string? _usageLocation;
    [Nullable]
    public string? UsageLocation
    {
        get => _usageLocation;
        set
        {
            _usageLocation = value;
            ChangedProperties.Add("UsageLocation");
        }
    }

    private string? _userPrincipalName;
    [Nullable]
    public string? UserPrincipalName
    {
        get => _userPrincipalName;
        set
        {
            _userPrincipalName = value;
            ChangedProperties.Add("UserPrincipalName");
        }
    }

    private string? _wwwHomePage;
    [Nullable]
    public string? WwwHomePage
    {
        get => _wwwHomePage;
        set
        {
            _wwwHomePage = value;
            ChangedProperties.Add("WwwHomePage");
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
