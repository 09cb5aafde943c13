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
    public class OrganizationSearchResult : IContract
    {
        
        public OrganizationSearchResult(
)
        {
        }
        private Guid _id;
        [DefaultOrderProperty]
        public Guid Id
        {
            get => _id;
            set { _id = value; ChangedProperties.Add("Id"); }
        }
        private string _legalName = String.Empty;
        public string LegalName
        {
            get => _legalName;
            set { _legalName = value; ChangedProperties.Add("LegalName"); }
        }
        private string _friendlyName = String.Empty;
        public string FriendlyName
        {
            get => _friendlyName;
            set { _friendlyName = value; ChangedProperties.Add("FriendlyName"); }
        }
        private Guid _parentId;
        public Guid ParentId
        {
            get => _parentId;
            set { _parentId = value; ChangedProperties.Add("ParentId"); }
        }
        private string _parentLegalName = String.Empty;
        public string ParentLegalName
        {
            get => _parentLegalName;
            set { _parentLegalName = value; ChangedProperties.Add("ParentLegalName"); }
        }
        private OrganizationType _organizationType;
        public OrganizationType OrganizationType
        {
            get => _organizationType;
            set { _organizationType = value; ChangedProperties.Add("OrganizationType"); }
        }
        private Guid _defaultTenancyId;
        [IncludeInResponse]
        public Guid DefaultTenancyId
        {
            get => _defaultTenancyId;
            set { _defaultTenancyId = value; ChangedProperties.Add("DefaultTenancyId"); }
        }
        private Guid? _legacyTenancyId;
        [IncludeInResponse]
        [Nullable]
        public Guid? LegacyTenancyId
        {
            get => _legacyTenancyId;
            set { _legacyTenancyId = value; ChangedProperties.Add("LegacyTenancyId"); }
        }
        private int? _customerNumber;
        [Nullable]
        public int? CustomerNumber
        {
            get => _customerNumber;
            set { _customerNumber = value; ChangedProperties.Add("CustomerNumber"); }
        }
        private int _childrenCount;
        public int ChildrenCount
        {
            get => _childrenCount;
            set { _childrenCount = value; ChangedProperties.Add("ChildrenCount"); }
        }
        private OrganizationAlert[] _alerts = Array.Empty<OrganizationAlert>();
        [AlwaysExpand]
        [AllowExpand]
        public OrganizationAlert[] Alerts
        {
            get => _alerts;
            set { _alerts = value; ChangedProperties.Add("Alerts"); }
        }
        private Guid _ownerAdminId;
        public Guid OwnerAdminId
        {
            get => _ownerAdminId;
            set { _ownerAdminId = value; ChangedProperties.Add("OwnerAdminId"); }
        }
        private string? _licenseKey;
        [Nullable]
        public string? LicenseKey
        {
            get => _licenseKey;
            set { _licenseKey = value; ChangedProperties.Add("LicenseKey"); }
        }
        private DateTime? _licenseExpiryTs;
        [Nullable]
        public DateTime? LicenseExpiryTs
        {
            get => _licenseExpiryTs;
            set { _licenseExpiryTs = value; ChangedProperties.Add("LicenseExpiryTs"); }
        }
        private OrganizationAccess[] _access = Array.Empty<OrganizationAccess>();
        [IncludeInResponse]
        [AlwaysExpand]
        [AllowExpand]
        public OrganizationAccess[] Access
        {
            get => _access;
            set { _access = value; ChangedProperties.Add("Access"); }
        }
        private int _alertsCount;
        [JsonInclude]
        [Readonly]
        public virtual int AlertsCount
        {
            get => _alertsCount;
            private set { _alertsCount = value; ChangedProperties.Add("AlertsCount"); }
        }
        private int _accessCount;
        [JsonInclude]
        [Readonly]
        public virtual int AccessCount
        {
            get => _accessCount;
            private set { _accessCount = value; ChangedProperties.Add("AccessCount"); }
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
