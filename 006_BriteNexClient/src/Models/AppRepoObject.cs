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
    /// App Repo Object Representation.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AppRepoObject : IContract
    {
        private Guid _id;

        /// <summary>
        /// Id of the App Repo Object.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }

        private Guid _tenancyId;

        /// <summary>
        /// Tenancy of the Object.
        /// </summary>
        public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }

        private string _objectAnchor = string.Empty;

        /// <summary>
        /// Object Id in the receiving system between Bifrost and the Target Object's underlying
        /// object on edit operations.
        /// </summary>
        public string ObjectAnchor { get => _objectAnchor; set { _objectAnchor = value; ChangedProperties.Add(nameof(ObjectAnchor)); } }

        private string _objectType = string.Empty;

        /// <summary>
        /// Object Type of the object in IDX.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual string ObjectType { get => _objectType; private set { _objectType = value; ChangedProperties.Add(nameof(ObjectType)); } }

        private string _objectTypeClass = string.Empty;

        /// <summary>
        /// Object Type Class Name.
        /// </summary>
        public string ObjectTypeClass { get => _objectTypeClass; set { _objectTypeClass = value; ChangedProperties.Add(nameof(ObjectTypeClass)); } }

        private Guid _applicationId;

        /// <summary>
        /// Application that owns this object.
        /// </summary>
        public Guid ApplicationId { get => _applicationId; set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }

        private DateTime _createdTs;

        /// <summary>
        /// Time the Object was Initialized.
        /// </summary>
        public DateTime CreatedTs { get => _createdTs; set { _createdTs = value; ChangedProperties.Add(nameof(CreatedTs)); } }

        private DateTime? _lastOutboundTS;

        /// <summary>
        /// Last time the Object was Out Synced from IDX.
        /// </summary>
        [Nullable]
        public DateTime? LastOutboundTS { get => _lastOutboundTS; set { _lastOutboundTS = value; ChangedProperties.Add(nameof(LastOutboundTS)); } }

        private DateTime? _lastImportTS;

        /// <summary>
        /// The last time the Object was Imported to Bifrost.
        /// </summary>
        [Nullable]
        public DateTime? LastImportTS { get => _lastImportTS; set { _lastImportTS = value; ChangedProperties.Add(nameof(LastImportTS)); } }

        private DateTime? _lastImportUpdateTS;

        /// <summary>
        /// The last time the Object was updated in the Inbound direction as a result of an Import operation.
        /// </summary>
        [Nullable]
        public DateTime? LastImportUpdateTS { get => _lastImportUpdateTS; set { _lastImportUpdateTS = value; ChangedProperties.Add(nameof(LastImportUpdateTS)); } }

        private DateTime? _inboundDeltaTs;

        /// <summary>
        /// Last instant the Object was fully In synchronized.
        /// </summary>
        [Nullable]
        public DateTime? InboundDeltaTs { get => _inboundDeltaTs; set { _inboundDeltaTs = value; ChangedProperties.Add(nameof(InboundDeltaTs)); } }

        private DateTime? _exportDeltaTs;

        /// <summary>
        /// Last instant the Object was fully Out synchronized.
        /// </summary>
        [Nullable]
        public DateTime? ExportDeltaTs { get => _exportDeltaTs; set { _exportDeltaTs = value; ChangedProperties.Add(nameof(ExportDeltaTs)); } }

        private DateTime? _deletedTs;

        /// <summary>
        /// Last sync instant the object was deleted. Null if active as of last
        /// sync.
        /// </summary>
        [Nullable]
        public DateTime? DeletedTs { get => _deletedTs; set { _deletedTs = value; ChangedProperties.Add(nameof(DeletedTs)); } }

        private IdxPendingSyncStatus? _pendingExportStatus;

        /// <summary>
        /// Whether or not there is an export request pending for the Object.
        /// </summary>
        [Nullable]
        public IdxPendingSyncStatus? PendingExportStatus { get => _pendingExportStatus; set { _pendingExportStatus = value; ChangedProperties.Add(nameof(PendingExportStatus)); } }

        private IdxPendingSyncStatus? _pendingInboundStatus;

        /// <summary>
        /// Whether or not there is an import request pending for the Object.
        /// </summary>
        [Nullable]
        public IdxPendingSyncStatus? PendingInboundStatus { get => _pendingInboundStatus; set { _pendingInboundStatus = value; ChangedProperties.Add(nameof(PendingInboundStatus)); } }

        private EngineActionType? _lastImportAction;

        /// <summary>
        /// The last action performed by the IDX Import Service on the Object.
        /// </summary>
        [Nullable]
        public EngineActionType? LastImportAction { get => _lastImportAction; set { _lastImportAction = value; ChangedProperties.Add(nameof(LastImportAction)); } }

        private EngineActionType? _lastOutboundAction;

        /// <summary>
        /// The last action performed by the IDX instance on the Object.
        /// </summary>
        [Nullable]
        public EngineActionType? LastOutboundAction { get => _lastOutboundAction; set { _lastOutboundAction = value; ChangedProperties.Add(nameof(LastOutboundAction)); } }

        private ObjectStatus _status;

        /// <summary>
        /// Status of the object relative to the Application according to Cloud Vault Join state.
        /// </summary>
        public ObjectStatus Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }

        private IdxSyncStatus? _inboundSyncStatus;

        /// <summary>
        /// The active synchronization status of the Inbound sync.
        /// </summary>
        [Nullable]
        public IdxSyncStatus? InboundSyncStatus { get => _inboundSyncStatus; set { _inboundSyncStatus = value; ChangedProperties.Add(nameof(InboundSyncStatus)); } }

        private IdxSyncStatus? _exportSyncStatus;

        /// <summary>
        /// The active synchronization status of the Export sync.
        /// </summary>
        [Nullable]
        public IdxSyncStatus? ExportSyncStatus { get => _exportSyncStatus; set { _exportSyncStatus = value; ChangedProperties.Add(nameof(ExportSyncStatus)); } }

        private int _inboundFailedAttempts;

        /// <summary>
        /// The number of times the inbound sync has failed. If this gets high-ish, it likely means the
        /// sync has dead-locked.
        /// </summary>
        public int InboundFailedAttempts { get => _inboundFailedAttempts; set { _inboundFailedAttempts = value; ChangedProperties.Add(nameof(InboundFailedAttempts)); } }

        private int _exportFailedAttempts;

        /// <summary>
        /// The number of times the export sync has failed. If this gets high-ish, it likely means the
        /// sync has dead-locked.
        /// </summary>
        public int ExportFailedAttempts { get => _exportFailedAttempts; set { _exportFailedAttempts = value; ChangedProperties.Add(nameof(ExportFailedAttempts)); } }

        private Guid? _inboundSyncId;

        /// <summary>
        /// Identifier of the sync if there is an active Inbound sync. Null
        /// otherwise.
        /// </summary>
        [Nullable]
        public Guid? InboundSyncId { get => _inboundSyncId; set { _inboundSyncId = value; ChangedProperties.Add(nameof(InboundSyncId)); } }

        /// <summary>
        /// Identifier of the sync if there is an active Export sync. Null
        /// otherwise.
        /// </summary>
        [Nullable]
        public Guid? ExportSyncId { get => _exportSyncId; set { _exportSyncId = value; ChangedProperties.Add(nameof(ExportSyncId)); } }

        private Guid? _exportSyncId;

        private RepositoryAttribute[] _attributes = Array.Empty<RepositoryAttribute>();

        /// <summary>
        /// Application Schema Attributes of the App Repo Object.
        /// </summary>
        [IncludeInResponse]
        public RepositoryAttribute[] Attributes { get => _attributes; set { _attributes = value; ChangedProperties.Add(nameof(Attributes)); } }

        private Relationship[] _relationships = Array.Empty<Relationship>();

        /// <summary>
        /// Relationships Attribute values.
        /// </summary>
        [AllowExpand]
        public Relationship[] Relationships { get => _relationships; set { _relationships = value; ChangedProperties.Add(nameof(Relationships)); } }

        private Association[] _associations = Array.Empty<Association>();

        /// <summary>
        /// Associations Attribute values.
        /// </summary>
        [AllowExpand]
        public Association[] Associations { get => _associations; set { _associations = value; ChangedProperties.Add(nameof(Associations)); } }

        private AppRepoObjectCloudVault[] _cloudVaultObjects = Array.Empty<AppRepoObjectCloudVault>();

        /// <summary>
        /// IdM cloud vault objects that the object is joined to.
        /// </summary>
        [AllowExpand]
        public AppRepoObjectCloudVault[] CloudVaultObjects { get => _cloudVaultObjects; set { _cloudVaultObjects = value; ChangedProperties.Add(nameof(CloudVaultObjects)); } }

        private int _relationshipsCount;

        /// <summary>
        /// The number of Relationships in the response. A relationship is an attribute value that
        /// refers to another external object.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual int RelationshipsCount { get => _relationshipsCount; private set { _relationshipsCount = value; ChangedProperties.Add(nameof(RelationshipsCount)); } }

        private int _associationsCount;

        /// <summary>
        /// The number of Associations in the response. Associations refer to
        /// external objects that refer back to the object being returned.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual int AssociationsCount { get => _associationsCount; private set { _associationsCount = value; ChangedProperties.Add(nameof(AssociationsCount)); } }

        private int _cloudVaultObjectsCount;

        /// <summary>
        /// The number of CloudVaultObjects in the response.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual int CloudVaultObjectsCount { get => _cloudVaultObjectsCount; private set { _cloudVaultObjectsCount = value; ChangedProperties.Add(nameof(CloudVaultObjectsCount)); } }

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
