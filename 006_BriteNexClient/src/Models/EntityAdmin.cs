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
    public class EntityAdmin : IContract
    {
        private System.Guid _id;
        private System.Guid _tenancyAdminId;
        private System.Guid? _cloudVaultId;
        private string _email;
        private string _name;
        private System.Guid _entityId;
        private System.Guid _organizationId;
        private global::BriteNex.Client.Models.Tenancy[] _tenancies =new global::BriteNex.Client.Models.Tenancy[0];
        private global::BriteNex.Client.Models.TenancyLink[] _tenancyLinks =new global::BriteNex.Client.Models.TenancyLink[0];
        private global::BriteNex.Client.Models.TenancyInvitation[] _invitations =new global::BriteNex.Client.Models.TenancyInvitation[0];
        private global::BriteNex.Client.Models.InheritedRoles _inheritedRoles =new global::BriteNex.Client.Models.InheritedRoles();
        private int _tenancyLinksCount;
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
        internal EntityAdmin() 
      {
          _email = string.Empty;
          _name = string.Empty;
      }
        public EntityAdmin(string email, string name)
      {
          _email = email;
          ChangedProperties.Add("Email");
          _name = name;
          ChangedProperties.Add("Name");
      }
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
      /// The tenant that house the administrator account. Usually hidden and protected from any ordinary user
      /// </summary>
      [JsonInclude]
      [Readonly]
      public virtual System.Guid TenancyAdminId
      {
          get {return _tenancyAdminId; }
          private set 
          { 
              _tenancyAdminId = value;
              ChangedProperties.Add("TenancyAdminId");
          }
      }
      [JsonInclude]
      [Readonly]
      [Nullable]
      public virtual System.Guid? CloudVaultId
      {
          get {return _cloudVaultId; }
          private set 
          { 
              _cloudVaultId = value;
              ChangedProperties.Add("CloudVaultId");
          }
      }
      /// <summary>
      /// The admins email address
      /// </summary>
      [RequiredInVersions()]
      public string Email
      {
          get {return _email; }
          set 
          { 
              _email = value;
              ChangedProperties.Add("Email");
          }
      }
      /// <summary>
      /// The admins name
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
      [Version("1")]
      [JsonInclude]
      [Readonly]
      public virtual System.Guid EntityId
      {
          get {return _entityId; }
          private set 
          { 
              _entityId = value;
              ChangedProperties.Add("EntityId");
          }
      }
      [Version("1")]
      [Version("2")]
      [JsonInclude]
      [Readonly]
      public virtual System.Guid OrganizationId
      {
          get {return _organizationId; }
          private set 
          { 
              _organizationId = value;
              ChangedProperties.Add("OrganizationId");
          }
      }
      /// <summary>
      /// A list of tenancies this admin currently administers
      /// </summary>
      [JsonInclude]
      [Readonly]
      public virtual global::BriteNex.Client.Models.Tenancy[] Tenancies
      {
          get {return _tenancies; }
          private set 
          { 
              _tenancies = value;
              ChangedProperties.Add("Tenancies");
          }
      }
      /// <summary>
      /// A list of tenancy links unprovisioned this admin leads.
      /// </summary>
      [AllowExpand]
      [JsonInclude]
      [Readonly]
      public virtual global::BriteNex.Client.Models.TenancyLink[] TenancyLinks
      {
          get {return _tenancyLinks; }
          private set 
          { 
              _tenancyLinks = value;
              ChangedProperties.Add("TenancyLinks");
          }
      }
      [JsonInclude]
      [Readonly]
      public virtual global::BriteNex.Client.Models.TenancyInvitation[] Invitations
      {
          get {return _invitations; }
          private set 
          { 
              _invitations = value;
              ChangedProperties.Add("Invitations");
          }
      }
      /// <summary>
      /// a list of inherited roles.
      /// </summary>
      [IncludeInResponse()]
      public global::BriteNex.Client.Models.InheritedRoles InheritedRoles
      {
          get {return _inheritedRoles; }
          set 
          { 
              _inheritedRoles = value;
              ChangedProperties.Add("InheritedRoles");
          }
      }
      /// <summary>
      /// The total number of tenancy links this admin leads.
      /// Excludes any that are part of a deleted tenant.
      /// </summary>
      [JsonInclude]
      [Readonly]
      public virtual int TenancyLinksCount
      {
          get {return _tenancyLinksCount; }
          private set 
          { 
              _tenancyLinksCount = value;
              ChangedProperties.Add("TenancyLinksCount");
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
