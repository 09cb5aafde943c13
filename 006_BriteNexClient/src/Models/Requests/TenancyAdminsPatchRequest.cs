// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenancyAdminsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        /// <summary>
        /// Assigned roles to this admin
        /// </summary>
        public BriteNex.Client.Enums.AdminRoles[] Roles
        {
            get { return _roles; }
            set
            {
                _roles = value;
                ChangedProperties.Add("Roles");
            }
        }

        /// <summary>
        /// Concurrency Token of this admin, used to detect concurrent updates and avoud being updated at the same time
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

        private BriteNex.Client.Enums.AdminRoles[] _roles = System.Array.Empty<BriteNex.Client.Enums.AdminRoles>();
        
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
