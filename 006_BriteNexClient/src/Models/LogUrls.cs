using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    using System = global::System;
    /// <summary>
    /// URLs for synchronization log search.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LogUrls : IContract
    {
        private string _server = string.Empty;

        /// <summary>
        /// URL for filtering log searches by the tag belonging
        /// to the synchronization operation object.
        /// </summary>
        public string Server { get => _server; set { _server = value; ChangedProperties.Add(nameof(Server)); } }

        private string _sync = string.Empty;

        /// <summary>
        /// URL for filtering log searches by the tag belonging
        /// to the synchronization request. Correlated requests
        /// across multiple services use the same tag.
        /// </summary>
        public string Sync { get => _sync; set { _sync = value; ChangedProperties.Add(nameof(Sync)); } }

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
