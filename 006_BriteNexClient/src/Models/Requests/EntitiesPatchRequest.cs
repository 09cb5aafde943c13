// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class EntitiesPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperties.Add("Name");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.ReadPermission("customers.InternalAccess")]
        public string InternalAccountsId
        {
            get { return _internalAccountsId; }
            set
            {
                _internalAccountsId = value;
                ChangedProperties.Add("InternalAccountsId");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.ReadPermission("customers.InternalAccess")]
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
        /// Parent entity identifier of this entity. Null if it's a root entity (i.e. reference group or first organization).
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
        /// Defines Type of this entity
        /// </summary>
        public BriteNex.Client.Enums.EntityTypes EntityType
        {
            get { return _entityType; }
            set
            {
                _entityType = value;
                ChangedProperties.Add("EntityType");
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
        /// Defines where this entity came from (subscribe-only property)
        /// </summary>
        public System.Guid TerritoryId
        {
            get { return _territoryId; }
            set
            {
                _territoryId = value;
                ChangedProperties.Add("TerritoryId");
            }
        }

        /// <summary>
        /// Defined if this entity should block inheritance chain when read parents in admins hierarchy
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
        /// Concurrency Token of this entity, used to detect concurrent updates and avoud being updated at the same time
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
        private string _internalAccountsId = string.Empty;
        private string _internalSupportId = string.Empty;
        private System.Guid _parentId;
        private BriteNex.Client.Enums.EntityTypes _entityType;
        private System.Guid _ownerAdminId;
        private System.Guid _territoryId;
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
