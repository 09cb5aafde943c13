// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class ProductCategoriesPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        /// <summary>
        /// Tenant Id to which this tenancy belongs to. Null for master tenant itself
        /// </summary>
        [System.Text.Json.Serialization.JsonInclude]
        [BriteNex.OpenApi.Common.Attributes.Readonly]
        public virtual System.Guid TenancyId
        {
            get { return _tenancyId; }
            private set
            {
                _tenancyId = value;
                ChangedProperties.Add("TenancyId");
            }
        }

        /// <summary>
        /// Status of this category to identify if this category can be used by actors or is dirty or deleted
        /// </summary>
        public BriteNex.Client.Enums.ProductCategoryStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                ChangedProperties.Add("Status");
            }
        }

        public System.Guid TaxCategoryId
        {
            get { return _taxCategoryId; }
            set
            {
                _taxCategoryId = value;
                ChangedProperties.Add("TaxCategoryId");
            }
        }

        /// <summary>
        /// Optional Parent category identifier. Null if no parent
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> ParentCategoryId
        {
            get { return _parentCategoryId; }
            set
            {
                _parentCategoryId = value;
                ChangedProperties.Add("ParentCategoryId");
            }
        }

        /// <summary>
        /// Optional identifier of the image id that represents this category
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.Guid> ImageId
        {
            get { return _imageId; }
            set
            {
                _imageId = value;
                ChangedProperties.Add("ImageId");
            }
        }

        /// <summary>
        /// System supported translations for this resource
        /// </summary>
        public SystemTranslation[] Translations
        {
            get { return _translations; }
            set
            {
                _translations = value;
                ChangedProperties.Add("Translations");
            }
        }

        /// <summary>
        /// Concurrency token of the resource to be used to detect concurrent updates for the same resource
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

        private System.Guid _tenancyId;
        private BriteNex.Client.Enums.ProductCategoryStatus _status;
        private System.Guid _taxCategoryId;
        private System.Nullable<System.Guid> _parentCategoryId;
        private System.Nullable<System.Guid> _imageId;
        
        private SystemTranslation[] _translations = System.Array.Empty<SystemTranslation>();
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
