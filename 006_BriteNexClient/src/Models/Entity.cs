#nullable enable

using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class Entity : IContract
    {
        private System.Guid _id;
        private string _name;
        private System.Guid _parentId;
        private global::BriteNex.Client.Enums.EntityTypes _entityType;
        private string _internalAccountsId = string.Empty;
        private string _internalSupportId = string.Empty;
        private System.Guid _ownerAdminId;
        private global::BriteNex.Client.Models.EntityAdmin _ownerAdmin;
        private System.Guid _defaultTenancyId;
        private global::BriteNex.Client.Models.Tenancy _defaultTenancy;
        private System.Guid _territoryId;
        private bool _isBlockInheritance;
        private int? _customerNumber;
        private global::BriteNex.Client.Models.Territory _territory;
        private global::BriteNex.Client.Models.Entity[] _children =new global::BriteNex.Client.Models.Entity[0];
        private global::BriteNex.Client.Models.OrganizationAlert[] _alerts =new global::BriteNex.Client.Models.OrganizationAlert[0];
        private int _childrenCount;
        private int _alertsCount;
        private byte[] _concurrencyToken =new byte[0];
    
        /// <summary>
        /// Gets dynamic properties added by plugins.
        /// This does not include RealizerType, SubjectType or Type as these are read only.
        /// </summary>
        public Dictionary<string, dynamic> DynamicProperties { get; set; } = new Dictionary<string, dynamic>();
        [JsonIgnore]
        public Dictionary<string,string> ContractMetadata { get; set; } = new Dictionary<string,string>();
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    
        [JsonConstructor]
        internal Entity() 
      {
          _name = string.Empty;
          _parentId = default(System.Guid);
          _entityType = (global::BriteNex.Client.Enums.EntityTypes)0;
          _ownerAdmin = new global::BriteNex.Client.Models.EntityAdmin();
          _defaultTenancy = new global::BriteNex.Client.Models.Tenancy();
          _territoryId = default(System.Guid);
      }
        public Entity(string name, System.Guid parentId, global::BriteNex.Client.Enums.EntityTypes entityType, global::BriteNex.Client.Models.EntityAdmin ownerAdmin, global::BriteNex.Client.Models.Tenancy defaultTenancy, System.Guid territoryId)
      {
          _name = name;
          ChangedProperties.Add("Name");
          _parentId = parentId;
          ChangedProperties.Add("ParentId");
          _entityType = entityType;
          ChangedProperties.Add("EntityType");
          _ownerAdmin = ownerAdmin;
          ChangedProperties.Add("OwnerAdmin");
          _defaultTenancy = defaultTenancy;
          ChangedProperties.Add("DefaultTenancy");
          _territoryId = territoryId;
          ChangedProperties.Add("TerritoryId");
      }
      /// <summary>
      /// The unique identifier for the entity.
      /// Legal Entities will be auto-assigned on save. This value can be
      /// obtained as the location parameter in the header of the response.
      /// </summary>
      [DefaultOrderProperty()]
      [JsonInclude]
      [Readonly]
      public virtual System.Guid Id
      {
          get {return _id; }
          private set 
          { 
              _id = value;
              ChangedProperties.Add("Id");
          }
      }
      /// <summary>
      /// The name of this organization
      /// </summary>
      [RequiredInVersions()]
      public string Name
      {
          get {return _name; }
          set 
          { 
              _name = value;
              ChangedProperties.Add("Name");
          }
      }
      /// <summary>
      /// Internal accounts reference number for organization or customer
      /// </summary>
      [ReadPermission("customers.InternalAccess")]
      public string InternalAccountsId
      {
          get {return _internalAccountsId; }
          set 
          { 
              _internalAccountsId = value;
              ChangedProperties.Add("InternalAccountsId");
          }
      }
      /// <summary>
      /// Internal support number for organization or customer
      /// </summary>
      [ReadPermission("customers.InternalAccess")]
      public string InternalSupportId
      {
          get {return _internalSupportId; }
          set 
          { 
              _internalSupportId = value;
              ChangedProperties.Add("InternalSupportId");
          }
      }
      /// <summary>
      /// The parent id for this organization. This can be 0 to imply root level.
      /// Sub-Entities, for example Regions or branches can set this value to another entity to
      /// nest one entity under another.
      /// </summary>
      [RequiredInVersions()]
      public System.Guid ParentId
      {
          get {return _parentId; }
          set 
          { 
              _parentId = value;
              ChangedProperties.Add("ParentId");
          }
      }
      /// <summary>
      /// Any children linked to this organization. Typically
      /// empty, unless a regional organization, in which case
      /// child branches/territories may be included
      /// </summary>
      [AllowExpand]
      [JsonInclude]
      [Readonly]
      public virtual global::BriteNex.Client.Models.Entity[] Children
      {
          get {return _children; }
          private set 
          { 
              _children = value;
              ChangedProperties.Add("Children");
          }
      }
      /// <summary>
      /// The entity type for this organization. There are only two types,
      /// root and sub-entity.
      /// Root level entities are the entities usually associated
      /// with organizations with one or more provisioned hardware.
      /// Sub-Entity are nested sub-level entities part of one root entity.
      /// </summary>
      [RequiredInVersions()]
      public global::BriteNex.Client.Enums.EntityTypes EntityType
      {
          get {return _entityType; }
          set 
          { 
              _entityType = value;
              ChangedProperties.Add("EntityType");
          }
      }
      /// <summary>
      /// Legal Entity ID of the owner administrator account
      /// </summary>
      [IncludeInResponse()]
      public System.Guid OwnerAdminId
      {
          get {return _ownerAdminId; }
          set 
          { 
              _ownerAdminId = value;
              ChangedProperties.Add("OwnerAdminId");
          }
      }
      /// <summary>
      /// The owner administrator account that collectively owns this organization and related organizations.
      /// Optional property when provisioning. If not provided a default will be provided.
      /// </summary>
      [AllowExpand]
      [AlwaysExpand]
      [RequiredInVersions()]
      public global::BriteNex.Client.Models.EntityAdmin OwnerAdmin
      {
          get {return _ownerAdmin; }
          set 
          { 
              _ownerAdmin = value;
              ChangedProperties.Add("OwnerAdmin");
          }
      }
      /// <summary>
      /// The id of the default tenancy to use when users signin.
      /// </summary>
      [IncludeInResponse()]
      public System.Guid DefaultTenancyId
      {
          get {return _defaultTenancyId; }
          set 
          { 
              _defaultTenancyId = value;
              ChangedProperties.Add("DefaultTenancyId");
          }
      }
      /// <summary>
      /// The default tenancy to use when users signin.
      /// </summary>
      [AllowExpand]
      [AlwaysExpand]
      [RequiredInVersions()]
      public global::BriteNex.Client.Models.Tenancy DefaultTenancy
      {
          get {return _defaultTenancy; }
          set 
          { 
              _defaultTenancy = value;
              ChangedProperties.Add("DefaultTenancy");
          }
      }
      /// <summary>
      /// The territory this organization should belong to.
      /// </summary>
      [RequiredInVersions()]
      public System.Guid TerritoryId
      {
          get {return _territoryId; }
          set 
          { 
              _territoryId = value;
              ChangedProperties.Add("TerritoryId");
          }
      }
      /// <summary>
      /// Whether territory inheritance should be blocked. If true the entity will have its
      /// territory inheritance removed from here on.
      /// </summary>
      public bool IsBlockInheritance
      {
          get {return _isBlockInheritance; }
          set 
          { 
              _isBlockInheritance = value;
              ChangedProperties.Add("IsBlockInheritance");
          }
      }
      /// <summary>
      /// The customer number for this Entity.
      /// This is usually only provided for subscribed customers.
      /// In some cases it may be required by the customer and required that they rpovide before provisioning and then can't be changed.
      /// </summary>
      [JsonInclude]
      [Readonly]
      [Nullable]
      public virtual int? CustomerNumber
      {
          get {return _customerNumber; }
          private set 
          { 
              _customerNumber = value;
              ChangedProperties.Add("CustomerNumber");
          }
      }
      /// <summary>
      /// The territory detail information.
      /// Note: omit from account setup/update until generalized
      /// </summary>
      [JsonInclude]
      [Readonly]
      [Nullable]
      public virtual global::BriteNex.Client.Models.Territory Territory
      {
          get {return _territory; }
          private set 
          { 
              _territory = value;
              ChangedProperties.Add("Territory");
          }
      }
      /// <summary>
      /// Any messages displayed to the end user in the user interface.
      /// These alerts are specific to the organization and not the tenant.
      /// Tenant alerts are meant for sub-types and child organizations.
      /// </summary>
      [AllowExpand]
      [JsonInclude]
      [Readonly]
      public virtual global::BriteNex.Client.Models.OrganizationAlert[] Alerts
      {
          get {return _alerts; }
          private set 
          { 
              _alerts = value;
              ChangedProperties.Add("Alerts");
          }
      }
      /// <summary>
      /// A count of all the children organizations off this organization
      /// </summary>
      [JsonInclude]
      [Readonly]
      public virtual int ChildrenCount
      {
          get {return _childrenCount; }
          private set 
          { 
              _childrenCount = value;
              ChangedProperties.Add("ChildrenCount");
          }
      }
      /// <summary>
      /// The count of alerts associated to this organization
      /// </summary>
      [JsonInclude]
      [Readonly]
      public virtual int AlertsCount
      {
          get {return _alertsCount; }
          private set 
          { 
              _alertsCount = value;
              ChangedProperties.Add("AlertsCount");
          }
      }
      /// <summary>
      /// The concurrency token that keeps this record and column in sync
      /// </summary>
      public byte[] ConcurrencyToken
      {
          get {return _concurrencyToken; }
          set 
          { 
              _concurrencyToken = value;
              ChangedProperties.Add("ConcurrencyToken");
          }
      }
    }
}
