// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        [BriteNex.OpenApi.Common.Attributes.Version("2")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperties.Add("Name");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Version("1")]
        public string FriendlyName
        {
            get { return _friendlyName; }
            set
            {
                _friendlyName = value;
                ChangedProperties.Add("FriendlyName");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Version("1")]
        public string LegalName
        {
            get { return _legalName; }
            set
            {
                _legalName = value;
                ChangedProperties.Add("LegalName");
            }
        }

        /// <summary>
        /// website of tenancy
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Website
        {
            get { return _website; }
            set
            {
                _website = value;
                ChangedProperties.Add("Website");
            }
        }

        /// <summary>
        /// Company number identifier of tenancy
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string CompanyNumber
        {
            get { return _companyNumber; }
            set
            {
                _companyNumber = value;
                ChangedProperties.Add("CompanyNumber");
            }
        }

        /// <summary>
        /// Tax number identifier of tenancy
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string TaxNumber
        {
            get { return _taxNumber; }
            set
            {
                _taxNumber = value;
                ChangedProperties.Add("TaxNumber");
            }
        }

        /// <summary>
        /// Billing address of the tenancy
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                ChangedProperties.Add("Address");
            }
        }

        /// <summary>
        /// Telephone number of the business
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Telephone
        {
            get { return _telephone; }
            set
            {
                _telephone = value;
                ChangedProperties.Add("Telephone");
            }
        }

        /// <summary>
        /// Defines the state of the tenancy, which also controls the Audit log of changes being held.
        /// </summary>
        public BriteNex.Client.Enums.TenancyStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                ChangedProperties.Add("Status");
            }
        }

        /// <summary>
        /// Identifier of default country the tenancy belongs to with desired currency. Optional
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<int> CountryId
        {
            get { return _countryId; }
            set
            {
                _countryId = value;
                ChangedProperties.Add("CountryId");
            }
        }

        /// <summary>
        /// Identifier of default timezone the tenancy uses
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<int> TimezoneId
        {
            get { return _timezoneId; }
            set
            {
                _timezoneId = value;
                ChangedProperties.Add("TimezoneId");
            }
        }

        /// <summary>
        /// Optional defined landing page type, to identify how they should be landing into portal
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<BriteNex.Client.Enums.TenancyLandingPage> LandingPage
        {
            get { return _landingPage; }
            set
            {
                _landingPage = value;
                ChangedProperties.Add("LandingPage");
            }
        }

        /// <summary>
        /// Optional assigned legacy tenancy id
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> LegacyTenancyId
        {
            get { return _legacyTenancyId; }
            set
            {
                _legacyTenancyId = value;
                ChangedProperties.Add("LegacyTenancyId");
            }
        }

        /// <summary>
        /// Concurrency Token of this tenancy, used to detect concurrent updates and avoud being updated at the same time
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get { return _concurrencyToken; }
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }

        private string _name = string.Empty;
        private string _friendlyName = string.Empty;
        private string _legalName = string.Empty;
        private string _website;
        private string _companyNumber;
        private string _taxNumber;
        private string _address;
        private string _telephone;
        private BriteNex.Client.Enums.TenancyStatus _status;
        private System.Nullable<int> _countryId;
        private System.Nullable<int> _timezoneId;
        private System.Nullable<BriteNex.Client.Enums.TenancyLandingPage> _landingPage;
        private System.Nullable<System.Guid> _legacyTenancyId;
        
        private byte[] _concurrencyToken = System.Array.Empty<byte>();
        
        /// <summary>
        /// Additional properties or unrecognized properties returned when developer overrides this class
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Property bag for contract-level and nested metadata, including HTTP response codes.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Tracks properties explicitly assigned by the caller (singular or part of complex initialization)
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    }
}
