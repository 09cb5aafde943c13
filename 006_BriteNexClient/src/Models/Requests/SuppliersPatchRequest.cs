// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SuppliersPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperties.Add("Name");
            }
        }

        /// <summary>
        /// Email address of the Supplier. This is mandatory to be set
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                ChangedProperties.Add("Email");
            }
        }

        /// <summary>
        /// Phone number of the suppliers.
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                ChangedProperties.Add("Phone");
            }
        }

        /// <summary>
        /// Name of the supplier's company
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value;
                ChangedProperties.Add("CompanyName");
            }
        }

        /// <summary>
        /// Some charity, Tax or Registration number that would be used for the tax invoice purposes
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string TaxRegistrationNumber
        {
            get { return _taxRegistrationNumber; }
            set
            {
                _taxRegistrationNumber = value;
                ChangedProperties.Add("TaxRegistrationNumber");
            }
        }

        /// <summary>
        /// Address of the Supplier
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
        /// Set the supplier status to allow moderation or change when supplier is created or rejected
        /// </summary>
        public BriteNex.Client.Enums.SupplierStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                ChangedProperties.Add("Status");
            }
        }

        /// <summary>
        /// States if the prices included the tax already or not
        /// </summary>
        public bool PriceIncludesTax
        {
            get { return _priceIncludesTax; }
            set
            {
                _priceIncludesTax = value;
                ChangedProperties.Add("PriceIncludesTax");
            }
        }

        /// <summary>
        /// States if resellers should be charged for the tax to us them because tax are not included within the cost for reselling
        /// </summary>
        public bool ApplyResellerTax
        {
            get { return _applyResellerTax; }
            set
            {
                _applyResellerTax = value;
                ChangedProperties.Add("ApplyResellerTax");
            }
        }

        /// <summary>
        /// Identifier of the country where the supplier is based. This will identify the state of taxation to use
        /// </summary>
        public int CountryId
        {
            get { return _countryId; }
            set
            {
                _countryId = value;
                ChangedProperties.Add("CountryId");
            }
        }

        /// <summary>
        /// Default country of origin identifier to assign when pulling in new imports/pulls
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<int> DefaultProductCountryOfOriginId
        {
            get { return _defaultProductCountryOfOriginId; }
            set
            {
                _defaultProductCountryOfOriginId = value;
                ChangedProperties.Add("DefaultProductCountryOfOriginId");
            }
        }

        /// <summary>
        /// Optional Identifier of a tax category to be assigned for the tax purposes when product is being bought
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> BuyingTaxCategoryId
        {
            get { return _buyingTaxCategoryId; }
            set
            {
                _buyingTaxCategoryId = value;
                ChangedProperties.Add("BuyingTaxCategoryId");
            }
        }

        /// <summary>
        /// Optional Identifier of a tax category to be assigned for the tax purposes when product is being resold
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> ResellerTaxCategoryId
        {
            get { return _resellerTaxCategoryId; }
            set
            {
                _resellerTaxCategoryId = value;
                ChangedProperties.Add("ResellerTaxCategoryId");
            }
        }

        /// <summary>
        /// Default product category that would be assigned when importing/pulling products
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> DefaultProductCategoryId
        {
            get { return _defaultProductCategoryId; }
            set
            {
                _defaultProductCategoryId = value;
                ChangedProperties.Add("DefaultProductCategoryId");
            }
        }

        /// <summary>
        /// Concurrency Token (ETag) of the supplier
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

        private string _name;
        private string _email;
        private string _phone;
        private string _companyName;
        private string _taxRegistrationNumber;
        private string _address;
        private BriteNex.Client.Enums.SupplierStatus _status;
        private bool _priceIncludesTax;
        private bool _applyResellerTax;
        private int _countryId;
        private System.Nullable<int> _defaultProductCountryOfOriginId;
        private System.Nullable<System.Guid> _buyingTaxCategoryId;
        private System.Nullable<System.Guid> _resellerTaxCategoryId;
        private System.Nullable<System.Guid> _defaultProductCategoryId;
        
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
