using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;
using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Organization : IContract
    {
        
        [JsonConstructor]
        internal Organization() {
            _parentId = default(Guid);
            _legalName = String.Empty;
            _organizationType = default(OrganizationType);
            _ownerAdmin = new OrganizationAdmin();
            _defaultTenancy = new Tenancy();
            _region = default(RegionType);
        }

        public Organization(
            Guid parentId, string legalName, OrganizationType organizationType, OrganizationAdmin ownerAdmin, Tenancy defaultTenancy, RegionType region)
        {
            _parentId = parentId;
            ChangedProperties.Add("ParentId");
            _legalName = legalName;
            ChangedProperties.Add("LegalName");
            _organizationType = organizationType;
            ChangedProperties.Add("OrganizationType");
            _ownerAdmin = ownerAdmin;
            ChangedProperties.Add("OwnerAdmin");
            _defaultTenancy = defaultTenancy;
            ChangedProperties.Add("DefaultTenancy");
            _region = region;
            ChangedProperties.Add("Region");
        }
        private Guid _id;
        [DefaultOrderProperty]
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get => _id;
            private set { _id = value; ChangedProperties.Add("Id"); }
        }
        private string _internalAccountsId = string.Empty;
        [ReadPermission("general.organizations.internal-properties.Full")]
        public string InternalAccountsId
        {
            get => _internalAccountsId;
            set { _internalAccountsId = value; ChangedProperties.Add("InternalAccountsId"); }
        }
        private string _internalSupportId = string.Empty;
        [ReadPermission("general.organizations.internal-properties.Full")]
        public string InternalSupportId
        {
            get => _internalSupportId;
            set { _internalSupportId = value; ChangedProperties.Add("InternalSupportId"); }
        }
        private Guid _parentId;
        [RequiredInVersions()]
        public Guid ParentId
        {
            get => _parentId;
            set { _parentId = value; ChangedProperties.Add("ParentId"); }
        }
        private string _parentLegalName = string.Empty;
        [JsonInclude]
        [Readonly]
        public virtual string ParentLegalName
        {
            get => _parentLegalName;
            private set { _parentLegalName = value; ChangedProperties.Add("ParentLegalName"); }
        }
        private string _name = string.Empty;
        [JsonInclude]
        [Readonly]
        public virtual string Name
        {
            get => _name;
            private set { _name = value; ChangedProperties.Add("Name"); }
        }
        private string _legalName;
        [RequiredInVersions()]
        public string LegalName
        {
            get => _legalName;
            set { _legalName = value; ChangedProperties.Add("LegalName"); }
        }
        private string _friendlyName;
        [Nullable]
        public string FriendlyName
        {
            get => _friendlyName;
            set { _friendlyName = value; ChangedProperties.Add("FriendlyName"); }
        }
        private Organization[] _children = Array.Empty<Organization>();
        [AllowExpand]
        [JsonInclude]
        [Readonly]
        public virtual Organization[] Children
        {
            get => _children;
            private set { _children = value; ChangedProperties.Add("Children"); }
        }
        private OrganizationType _organizationType;
        [RequiredInVersions()]
        public OrganizationType OrganizationType
        {
            get => _organizationType;
            set { _organizationType = value; ChangedProperties.Add("OrganizationType"); }
        }
        private Guid _ownerAdminId;
        [IncludeInResponse]
        public Guid OwnerAdminId
        {
            get => _ownerAdminId;
            set { _ownerAdminId = value; ChangedProperties.Add("OwnerAdminId"); }
        }
        private OrganizationAdmin _ownerAdmin;
        [AlwaysExpand]
        [AllowExpand]
        [RequiredInVersions()]
        public OrganizationAdmin OwnerAdmin
        {
            get => _ownerAdmin;
            set { _ownerAdmin = value; ChangedProperties.Add("OwnerAdmin"); }
        }
        private Guid _defaultTenancyId;
        [IncludeInResponse]
        public Guid DefaultTenancyId
        {
            get => _defaultTenancyId;
            set { _defaultTenancyId = value; ChangedProperties.Add("DefaultTenancyId"); }
        }
        private Tenancy _defaultTenancy;
        [AlwaysExpand]
        [AllowExpand]
        [ExpandVersion("1=2")]
        [RequiredInVersions()]
        public Tenancy DefaultTenancy
        {
            get => _defaultTenancy;
            set { _defaultTenancy = value; ChangedProperties.Add("DefaultTenancy"); }
        }
        private Guid _territoryId;
        [JsonInclude]
        [Readonly]
        public virtual Guid TerritoryId
        {
            get => _territoryId;
            private set { _territoryId = value; ChangedProperties.Add("TerritoryId"); }
        }
        private RegionType _region;
        [RequiredInVersions()]
        public RegionType Region
        {
            get => _region;
            set { _region = value; ChangedProperties.Add("Region"); }
        }
        private bool _isBlockInheritance;
        public bool IsBlockInheritance
        {
            get => _isBlockInheritance;
            set { _isBlockInheritance = value; ChangedProperties.Add("IsBlockInheritance"); }
        }
        private int? _customerNumber;
        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual int? CustomerNumber
        {
            get => _customerNumber;
            private set { _customerNumber = value; ChangedProperties.Add("CustomerNumber"); }
        }
        private Territory _territory;
        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual Territory Territory
        {
            get => _territory;
            private set { _territory = value; ChangedProperties.Add("Territory"); }
        }
        private OrganizationAlert[] _alerts = Array.Empty<OrganizationAlert>();
        [AllowExpand]
        [JsonInclude]
        [Readonly]
        public virtual OrganizationAlert[] Alerts
        {
            get => _alerts;
            private set { _alerts = value; ChangedProperties.Add("Alerts"); }
        }
        private Tenancy[] _tenancies = Array.Empty<Tenancy>();
        [AllowExpand]
        [ExpandVersion("1=2")]
        [JsonInclude]
        [Readonly]
        public virtual Tenancy[] Tenancies
        {
            get => _tenancies;
            private set { _tenancies = value; ChangedProperties.Add("Tenancies"); }
        }
        private int _childrenCount;
        [JsonInclude]
        [Readonly]
        public virtual int ChildrenCount
        {
            get => _childrenCount;
            private set { _childrenCount = value; ChangedProperties.Add("ChildrenCount"); }
        }
        private int _alertsCount;
        [JsonInclude]
        [Readonly]
        public virtual int AlertsCount
        {
            get => _alertsCount;
            private set { _alertsCount = value; ChangedProperties.Add("AlertsCount"); }
        }
        private int _tenanciesCount;
        [JsonInclude]
        [Readonly]
        public virtual int TenanciesCount
        {
            get => _tenanciesCount;
            private set { _tenanciesCount = value; ChangedProperties.Add("TenanciesCount"); }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
        }

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
