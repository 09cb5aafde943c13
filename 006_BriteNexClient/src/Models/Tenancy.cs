using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Contract for Tenancy model
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class Tenancy : IContract
{
    #region Private Fields

    private Guid _id;
    private string _name;
    private string _friendlyName;
    private string _legalName;
    private string? _website;
    private string? _companyNumber;
    private string? _taxNumber;
    private string? _address;
    private string? _telephone;
    private TenancyStatus _status;
    private Guid _territoryId;
    private Territory? _territory;
    private Guid _entityId;
    private Guid _organizationId;
    private int? _countryId;
    private int? _timezoneId;
    private TenancyLandingPage? _landingPage;
    private Guid? _legacyTenancyId;
    private bool _isDefault;
    private TenancyDomain[] _domains = Array.Empty<TenancyDomain>();
    private TenancyIdentifier[] _identifiers = Array.Empty<TenancyIdentifier>();
    private TenancyAdmin[] _admins = Array.Empty<TenancyAdmin>();
    private TenancyMetadata? _metadata;
    private Application[] _applications = Array.Empty<Application>();
    private GcrTenancy[] _gcrTenancies = Array.Empty<GcrTenancy>();
    private SecurityQuestion[] _securityQuestions = Array.Empty<SecurityQuestion>();
    private RegionType _region;
    private int _domainsCount;
    private int _identifiersCount;
    private int _adminsCount;
    private int _applicationsCount;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    #endregion

    #region Constructors

    [JsonConstructor]
    internal Tenancy()
    {
        this._status = TenancyStatus.Draft;
        this._countryId = 0;
        this._name = string.Empty;
        this._friendlyName = string.Empty;
        this._legalName = string.Empty;
    }

    public Tenancy(
        string name,
        TenancyStatus status,
        int? countryId)
    {
        this._name = name;
        this.ChangedProperties.Add("Name");
        this._status = status;
        this.ChangedProperties.Add("Status");
        this._countryId = countryId;
        this.ChangedProperties.Add("CountryId");
        this._friendlyName = string.Empty;
        this._legalName = string.Empty;
    }

    public Tenancy(
        string friendlyName,
        string legalName,
        TenancyStatus status,
        int? countryId)
    {
        this._friendlyName = friendlyName;
        this.ChangedProperties.Add("FriendlyName");
        this._legalName = legalName;
        this.ChangedProperties.Add("LegalName");
        this._status = status;
        this.ChangedProperties.Add("Status");
        this._countryId = countryId;
        this.ChangedProperties.Add("CountryId");
        this._name = string.Empty;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// The ID
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual Guid Id
    {
        get => this._id;
        private set
        {
            this._id = value;
            this.ChangedProperties.Add(nameof(Id));
        }
    }
    /// <summary>
    /// Tenancy name used as identifier for end-user, required in v2, can be same like FriendlyName
    /// </summary>
    [Version("2")]
    [RequiredInVersions("2")]
    public string Name
    {
        get => this._name;
        set
        {
            this._name = value;
            this.ChangedProperties.Add(nameof(Name));
        }
    }
    /// <summary>
    /// Could be used as name in distribution system, required only for version 1
    /// </summary>
    [Version("1")]
    [RequiredInVersions("1")]
    public string FriendlyName
    {
        get => this._friendlyName;
        set
        {
            this._friendlyName = value;
            this.ChangedProperties.Add(nameof(FriendlyName));
        }
    }
    /// <summary>
    /// Could be used for document identification in e-mails, pdfs etc., required only for version 1
    /// </summary>
    [Version("1")]
    [RequiredInVersions("1")]
    public string LegalName
    {
        get => this._legalName;
        set
        {
            this._legalName = value;
            this.ChangedProperties.Add(nameof(LegalName));
        }
    }
    /// <summary>
    /// Company website
    /// </summary>
    [Nullable]
    public string? Website
    {
        get => this._website;
        set
        {
            this._website = value;
            this.ChangedProperties.Add(nameof(Website));
        }
    }
    /// <summary>
    /// Company registration number
    /// </summary>
    [Nullable]
    public string? CompanyNumber
    {
        get => this._companyNumber;
        set
        {
            this._companyNumber = value;
            this.ChangedProperties.Add(nameof(CompanyNumber));
        }
    }
    /// <summary>
    /// Company tax/VAT number
    /// </summary>
    [Nullable]
    public string? TaxNumber
    {
        get => this._taxNumber;
        set
        {
            this._taxNumber = value;
            this.ChangedProperties.Add(nameof(TaxNumber));
        }
    }
    /// <summary>
    /// Company address
    /// </summary>
    [Nullable]
    public string? Address
    {
        get => this._address;
        set
        {
            this._address = value;
            this.ChangedProperties.Add(nameof(Address));
        }
    }
    /// <summary>
    /// Company telephone
    /// </summary>
    [Nullable]
    public string? Telephone
    {
        get => this._telephone;
        set
        {
            this._telephone = value;
            this.ChangedProperties.Add(nameof(Telephone));
        }
    }
    /// <summary>
    /// Tenancy status
    /// </summary>
    [RequiredInVersions()]
    public TenancyStatus Status
    {
        get => this._status;
        set
        {
            this._status = value;
            this.ChangedProperties.Add(nameof(Status));
        }
    }
    /// <summary>
    /// Territory ID
    /// </summary>
    public Guid TerritoryId
    {
        get => this._territoryId;
        set
        {
            this._territoryId = value;
            this.ChangedProperties.Add(nameof(TerritoryId));
        }
    }
    /// <summary>
    /// Territory
    /// </summary>
    [JsonInclude]
    [Readonly]
    [Nullable]
    public virtual Territory? Territory
    {
        get => this._territory;
        private set
        {
            this._territory = value;
            this.ChangedProperties.Add(nameof(Territory));
        }
    }
    /// <summary>
    /// Entity ID
    /// </summary>
    [Version("1")]
    public Guid EntityId
    {
        get => this._entityId;
        set
        {
            this._entityId = value;
            this.ChangedProperties.Add(nameof(EntityId));
        }
    }
    /// <summary>
    /// Organization ID
    /// </summary>
    [Version("2")]
    public Guid OrganizationId
    {
        get => this._organizationId;
        set
        {
            this._organizationId = value;
            this.ChangedProperties.Add(nameof(OrganizationId));
        }
    }
    /// <summary>
    /// Country ID
    /// </summary>
    [RequiredInVersions()]
    [Nullable]
    public int? CountryId
    {
        get => this._countryId;
        set
        {
            this._countryId = value;
            this.ChangedProperties.Add(nameof(CountryId));
        }
    }
    /// <summary>
    /// Timezone ID
    /// </summary>
    [Nullable]
    public int? TimezoneId
    {
        get => this._timezoneId;
        set
        {
            this._timezoneId = value;
            this.ChangedProperties.Add(nameof(TimezoneId));
        }
    }
    /// <summary>
    /// Landing page
    /// </summary>
    [Nullable]
    public TenancyLandingPage? LandingPage
    {
        get => this._landingPage;
        set
        {
            this._landingPage = value;
            this.ChangedProperties.Add(nameof(LandingPage));
        }
    }
    /// <summary>
    /// Legacy tenancy ID
    /// </summary>
    [Nullable]
    public Guid? LegacyTenancyId
    {
        get => this._legacyTenancyId;
        set
        {
            this._legacyTenancyId = value;
            this.ChangedProperties.Add(nameof(LegacyTenancyId));
        }
    }
    /// <summary>
    /// Defines if the tenancy is the default one
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual bool IsDefault
    {
        get => this._isDefault;
        private set
        {
            this._isDefault = value;
            this.ChangedProperties.Add(nameof(IsDefault));
        }
    }
    /// <summary>
    /// Tenancies domains
    /// </summary>
    [AllowExpand]
    [JsonInclude]
    [Readonly]
    public virtual TenancyDomain[] Domains
    {
        get => this._domains;
        private set
        {
            this._domains = value;
            this.ChangedProperties.Add(nameof(Domains));
        }
    }
    /// <summary>
    /// Tenancies identifiers
    /// </summary>
    [AllowExpand]
    [JsonInclude]
    [Readonly]
    public virtual TenancyIdentifier[] Identifiers
    {
        get => this._identifiers;
        private set
        {
            this._identifiers = value;
            this.ChangedProperties.Add(nameof(Identifiers));
        }
    }
    /// <summary>
    /// Tenancies admins list
    /// </summary>
    [AllowExpand]
    [JsonInclude]
    [Readonly]
    public virtual TenancyAdmin[] Admins
    {
        get => this._admins;
        private set
        {
            this._admins = value;
            this.ChangedProperties.Add(nameof(Admins));
        }
    }
    /// <summary>
    /// Tenancies metadata
    /// </summary>
    [JsonInclude]
    [Readonly]
    [Nullable]
    public virtual TenancyMetadata? Metadata
    {
        get => this._metadata;
        private set
        {
            this._metadata = value;
            this.ChangedProperties.Add(nameof(Metadata));
        }
    }
    /// <summary>
    /// Tenancies applications
    /// </summary>
    [AllowExpand]
    [JsonInclude]
    [Readonly]
    public virtual Application[] Applications
    {
        get => this._applications;
        private set
        {
            this._applications = value;
            this.ChangedProperties.Add(nameof(Applications));
        }
    }
    /// <summary>
    /// Related GlobalCloudRegions
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual GcrTenancy[] GcrTenancies
    {
        get => this._gcrTenancies;
        private set
        {
            this._gcrTenancies = value;
            this.ChangedProperties.Add(nameof(GcrTenancies));
        }
    }
    /// <summary>
    /// Tenancy security questions
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual SecurityQuestion[] SecurityQuestions
    {
        get => this._securityQuestions;
        private set
        {
            this._securityQuestions = value;
            this.ChangedProperties.Add(nameof(SecurityQuestions));
        }
    }
    /// <summary>
    /// Possible infra region.
    /// </summary>
    public RegionType Region
    {
        get => this._region;
        set
        {
            this._region = value;
            this.ChangedProperties.Add(nameof(Region));
        }
    }
    /// <summary>
    /// Domains count
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual int DomainsCount
    {
        get => this._domainsCount;
        private set
        {
            this._domainsCount = value;
            this.ChangedProperties.Add(nameof(DomainsCount));
        }
    }
    /// <summary>
    /// Identifiers count
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual int IdentifiersCount
    {
        get => this._identifiersCount;
        private set
        {
            this._identifiersCount = value;
            this.ChangedProperties.Add(nameof(IdentifiersCount));
        }
    }
    /// <summary>
    /// Admins count
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual int AdminsCount
    {
        get => this._adminsCount;
        private set
        {
            this._adminsCount = value;
            this.ChangedProperties.Add(nameof(AdminsCount));
        }
    }
    /// <summary>
    /// Applications count
    /// </summary>
    [JsonInclude]
    [Readonly]
    public virtual int ApplicationsCount
    {
        get => this._applicationsCount;
        private set
        {
            this._applicationsCount = value;
            this.ChangedProperties.Add(nameof(ApplicationsCount));
        }
    }
    /// <summary>
    /// Concurrency token
    /// </summary>
    public byte[] ConcurrencyToken
    {
        get => this._concurrencyToken;
        set
        {
            this._concurrencyToken = value;
            this.ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    #endregion

    #region IContract Implementation

    /// <summary>
    /// Additional properties that are not defined in the model
    /// </summary>
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    /// <summary>
    /// Metadata about the contract (read-only information from API)
    /// </summary>
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    /// <summary>
    /// Property names that were set after object initialization
    /// </summary>
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

    #endregion
}
