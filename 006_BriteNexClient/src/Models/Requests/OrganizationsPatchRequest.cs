// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class OrganizationsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        [BriteNex.OpenApi.Common.Attributes.ReadPermission("general.organizations.internal-properties.Full")]
        public string InternalAccountsId
        {
            get { return _internalAccountsId; }
            set
            {
                _internalAccountsId = value;
                ChangedProperties.Add("InternalAccountsId");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.ReadPermission("general.organizations.internal-properties.Full")]
        public string InternalSupportId
        {
            get { return _internalSupportId; }
            set
            {
                _internalSupportId = value;
                ChangedProperties.Add("InternalSupportId");
            }
        }

        /// <summary>
        /// Parent entity identifier of this organization. If not set, then it only allows sibling access to other organizations
        /// </summary>
        public System.Guid ParentId
        {
            get { return _parentId; }
            set
            {
                _parentId = value;
                ChangedProperties.Add("ParentId");
            }
        }

        /// <summary>
        /// Legal name of this organization
        /// </summary>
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
        /// Optional Friendly name of this organization
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string FriendlyName
        {
            get { return _friendlyName; }
            set
            {
                _friendlyName = value;
                ChangedProperties.Add("FriendlyName");
            }
        }

        /// <summary>
        /// Select different organization type
        /// </summary>
        public BriteNex.Client.Enums.OrganizationType OrganizationType
        {
            get { return _organizationType; }
            set
            {
                _organizationType = value;
                ChangedProperties.Add("OrganizationType");
            }
        }

        /// <summary>
        /// Defined Owner Admin id, which once sets - owner admin cannot be removed. Also same admin is the only one that can be granted transfer of entity permission
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
        public System.Guid OwnerAdminId
        {
            get { return _ownerAdminId; }
            set
            {
                _ownerAdminId = value;
                ChangedProperties.Add("OwnerAdminId");
            }
        }

        /// <summary>
        /// Default tenancy to be referenced when starting to set tenancy related properties (optional)
        /// </summary>
        [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
        public System.Guid DefaultTenancyId
        {
            get { return _defaultTenancyId; }
            set
            {
                _defaultTenancyId = value;
                ChangedProperties.Add("DefaultTenancyId");
            }
        }

        /// <summary>
        /// Defines the region of this organization
        /// </summary>
        public BriteNex.Client.Enums.RegionType Region
        {
            get { return _region; }
            set
            {
                _region = value;
                ChangedProperties.Add("Region");
            }
        }

        /// <summary>
        /// Indicates if inheritance should be blocked from upstream or not
        /// </summary>
        public bool IsBlockInheritance
        {
            get { return _isBlockInheritance; }
            set
            {
                _isBlockInheritance = value;
                ChangedProperties.Add("IsBlockInheritance");
            }
        }

        /// <summary>
        /// Concurrency Token of this organization, used to detect concurrent updates and avoud being updated at the same time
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

        private string _internalAccountsId = string.Empty;
        private string _internalSupportId = string.Empty;
        private System.Guid _parentId;
        private string _legalName = string.Empty;
        private string _friendlyName;
        private BriteNex.Client.Enums.OrganizationType _organizationType;
        private System.Guid _ownerAdminId;
        private System.Guid _defaultTenancyId;
        private BriteNex.Client.Enums.RegionType _region;
        private bool _isBlockInheritance;
        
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
