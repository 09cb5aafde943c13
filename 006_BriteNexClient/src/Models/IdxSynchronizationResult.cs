using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    using System = global::System;
    /// <summary>
    /// Contains information about the synchronization of an object.
    /// </summary>
    /// <remarks>
    /// This is returned when the IDX did perform the requested synchronization for the object.
    /// </remarks>
    /// <seealso cref="LogUrls"/>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IdxSynchronizationResult : IContract
    {
        private LogUrls _logUrls = new LogUrls();

        /// <summary>
        /// Contextual URLs for log search operations.
        /// </summary>
        public LogUrls LogUrls { get => _logUrls; set { _logUrls = value; ChangedProperties.Add(nameof(LogUrls)); } }

        private string _hash = string.Empty;

        /// <summary>
        /// Sha256 hash of the requested URI
        /// </summary>
        public string Hash { get => _hash; set { _hash = value; ChangedProperties.Add(nameof(Hash)); } }

        private Guid _syncId;

        /// <summary>
        /// Unique sync ID
        /// </summary>
        public Guid SyncId { get => _syncId; set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }

        private string _statusUrl = string.Empty;

        /// <summary>
        /// URL to check the status of the sync
        /// </summary>
        public string StatusUrl { get => _statusUrl; set { _statusUrl = value; ChangedProperties.Add(nameof(StatusUrl)); } }

        private string _terminateUrl = string.Empty;

        /// <summary>
        /// URL to terminate the sync
        /// </summary>
        public string TerminateUrl { get => _terminateUrl; set { _terminateUrl = value; ChangedProperties.Add(nameof(TerminateUrl)); } }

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
