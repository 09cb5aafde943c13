using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    using System = global::System;
    /// <summary>
    /// Details about an App Repo Object that has been joined with Cloud Vault Object.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AppRepoObjectCloudVault : IContract
    {
        private Guid _appRepoObjectId;

        /// <summary>
        /// Id of the App Repo Object.
        /// </summary>
        public Guid AppRepoObjectId { get => _appRepoObjectId; set { _appRepoObjectId = value; ChangedProperties.Add(nameof(AppRepoObjectId)); } }

        private Guid _cloudVaultId;

        /// <summary>
        /// Id of the Cloud Vault Object.
        /// </summary>
        public Guid CloudVaultId { get => _cloudVaultId; set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); } }

        private bool _isPrimary;

        /// <summary>
        /// Indicates whether this Cloud Vault is the Primary source for updates.
        /// </summary>
        public bool IsPrimary { get => _isPrimary; set { _isPrimary = value; ChangedProperties.Add(nameof(IsPrimary)); } }

        private Guid _applicationId;

        /// <summary>
        /// Application that owns the Object that had the event.
        /// </summary>
        public Guid ApplicationId { get => _applicationId; set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }

        private DateTime _initialSyncTS;

        /// <summary>
        /// The date time of the last time the Object was sync with the Cloud Vault.
        /// </summary>
        public DateTime InitialSyncTS { get => _initialSyncTS; set { _initialSyncTS = value; ChangedProperties.Add(nameof(InitialSyncTS)); } }

        private InitialSyncAction _initialSyncAction;

        /// <summary>
        /// The action that was used to join object to a vault.
        /// </summary>
        public InitialSyncAction InitialSyncAction { get => _initialSyncAction; set { _initialSyncAction = value; ChangedProperties.Add(nameof(InitialSyncAction)); } }

        private JoinState? _state;

        /// <summary>
        /// State of the join.
        /// </summary>
        [Nullable]
        public JoinState? State { get => _state; set { _state = value; ChangedProperties.Add(nameof(State)); } }

        private IDxType _objectType;

        /// <summary>
        /// ObjectType of the Cloud Vault Join.
        /// </summary>
        public IDxType ObjectType { get => _objectType; set { _objectType = value; ChangedProperties.Add(nameof(ObjectType)); } }

        private DateTime _lastModifiedTS;

        /// <summary>
        /// The last time the app repo object cloud vault record was modified.
        /// </summary>
        public DateTime LastModifiedTS { get => _lastModifiedTS; set { _lastModifiedTS = value; ChangedProperties.Add(nameof(LastModifiedTS)); } }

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
