using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    using System = global::System;
    /// <summary>
    /// Information about a Cloud Vault Attribute Objects
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class VaultAttribute : IContract
    {
        private string _attribute = string.Empty;

        /// <summary>
        /// Schema name of the attribute.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual string Attribute { get => _attribute; private set { _attribute = value; ChangedProperties.Add(nameof(Attribute)); } }

        private byte[] _concurrencyToken = Array.Empty<byte>();

        /// <summary>
        /// Concurrency token; used for edit operations. Ignore this value
        /// in request bodies.
        /// </summary>
        public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
        /// <summary>
        /// Container for additional dynamic properties.
        /// </summary>
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        /// <summary>
        /// Container for metadata attached to the contract. Not serialized.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        /// <summary>
        /// Set of properties that have been explicitly mutated on this contract.
        /// </summary>
        /// <remarks>
        /// Populated automatically by the generated property setters. Useful when you
        /// need to enumerate which properties a caller assigned, without comparing the
        /// entire object state.
        /// </remarks>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(System.StringComparer.OrdinalIgnoreCase);
    }
}
