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
    public class OrganizationAccess
    {
        
        public OrganizationAccess(
)
        {
        }
        private Guid _tenancyId;
        public Guid TenancyId
        {
            get => _tenancyId;
            set { _tenancyId = value; ChangedProperties.Add("TenancyId"); }
        }
        private bool _isDefault;
        public bool IsDefault
        {
            get => _isDefault;
            set { _isDefault = value; ChangedProperties.Add("IsDefault"); }
        }
        private bool _isExternal;
        public bool IsExternal
        {
            get => _isExternal;
            set { _isExternal = value; ChangedProperties.Add("IsExternal"); }
        }
        private AccessType _type;
        public AccessType Type
        {
            get => _type;
            set { _type = value; ChangedProperties.Add("Type"); }
        }
        private AdminRoles[] _roles = Array.Empty<AdminRoles>();
        public AdminRoles[] Roles
        {
            get => _roles;
            set { _roles = value; ChangedProperties.Add("Roles"); }
        }
        private string[] _permissions = Array.Empty<string>();
        public string[] Permissions
        {
            get => _permissions;
            set { _permissions = value; ChangedProperties.Add("Permissions"); }
        }

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
