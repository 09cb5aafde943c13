using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IdxResource : IContract
    {
        private Guid _cloudVaultId;
        private Guid _tenancyId;
        private IDxType _objectType;
        private DateTime _createdTS;
        private Guid _createdByApplication;
        private DateTime _lastModifiedTS;
        private Guid _lastModifiedByApplication;
        private int _clusterId;
        private CloudVaultRule[] _rules = [];
        private DateTime? _deletedTS;
        private DateTime? _outboundDeltaTs;
        private ObjectStatus _status;
        private Guid? _lastModifiedByObject;
        private IdxSyncStatus? _outboundSyncStatus;
        private int _outboundFailedAttempts;
        private Guid? _outboundSyncId;
        private VaultRelationship[] _relationships = [];
        private VaultAssociation[] _associations = [];
        private AppRepoObjectCloudVault[] _applicationSyncs = [];
        private FutureAction[] _futureActions = [];
        private IDxResourceAttributesContainer _attributes = new();
        private IDxResourceType _objectTypeClass;
        private int _rulesCount;
        private int _relationshipsCount;
        private int _associationsCount;
        private int _applicationSyncsCount;
        private int _futureActionsCount;
        private byte[] _concurrencyToken = [];
        [JsonInclude]
        [Readonly]
        public virtual Guid CloudVaultId { get => _cloudVaultId; private set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); } }
        public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
        public IDxType ObjectType { get => _objectType; set { _objectType = value; ChangedProperties.Add(nameof(ObjectType)); } }
        public DateTime CreatedTS { get => _createdTS; set { _createdTS = value; ChangedProperties.Add(nameof(CreatedTS)); } }
        public Guid CreatedByApplication { get => _createdByApplication; set { _createdByApplication = value; ChangedProperties.Add(nameof(CreatedByApplication)); } }
        public DateTime LastModifiedTS { get => _lastModifiedTS; set { _lastModifiedTS = value; ChangedProperties.Add(nameof(LastModifiedTS)); } }
        public Guid LastModifiedByApplication { get => _lastModifiedByApplication; set { _lastModifiedByApplication = value; ChangedProperties.Add(nameof(LastModifiedByApplication)); } }
        public int ClusterId { get => _clusterId; set { _clusterId = value; ChangedProperties.Add(nameof(ClusterId)); } }
        [AllowExpand]
        public CloudVaultRule[] Rules { get => _rules; set { _rules = value; ChangedProperties.Add(nameof(Rules)); } }
        [Nullable]
        public DateTime? DeletedTS { get => _deletedTS; set { _deletedTS = value; ChangedProperties.Add(nameof(DeletedTS)); } }
        [Nullable]
        public DateTime? OutboundDeltaTs { get => _outboundDeltaTs; set { _outboundDeltaTs = value; ChangedProperties.Add(nameof(OutboundDeltaTs)); } }
        public ObjectStatus Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
        [Nullable]
        public Guid? LastModifiedByObject { get => _lastModifiedByObject; set { _lastModifiedByObject = value; ChangedProperties.Add(nameof(LastModifiedByObject)); } }
        [Nullable]
        public IdxSyncStatus? OutboundSyncStatus { get => _outboundSyncStatus; set { _outboundSyncStatus = value; ChangedProperties.Add(nameof(OutboundSyncStatus)); } }
        public int OutboundFailedAttempts { get => _outboundFailedAttempts; set { _outboundFailedAttempts = value; ChangedProperties.Add(nameof(OutboundFailedAttempts)); } }
        [Nullable]
        public Guid? OutboundSyncId { get => _outboundSyncId; set { _outboundSyncId = value; ChangedProperties.Add(nameof(OutboundSyncId)); } }
        [AllowExpand]
        public VaultRelationship[] Relationships { get => _relationships; set { _relationships = value; ChangedProperties.Add(nameof(Relationships)); } }
        [AllowExpand]
        public VaultAssociation[] Associations { get => _associations; set { _associations = value; ChangedProperties.Add(nameof(Associations)); } }
        [AllowExpand]
        public AppRepoObjectCloudVault[] ApplicationSyncs { get => _applicationSyncs; set { _applicationSyncs = value; ChangedProperties.Add(nameof(ApplicationSyncs)); } }
        [AllowExpand]
        public FutureAction[] FutureActions { get => _futureActions; set { _futureActions = value; ChangedProperties.Add(nameof(FutureActions)); } }
        [IncludeInResponse]
        public IDxResourceAttributesContainer Attributes { get => _attributes; set { _attributes = value; ChangedProperties.Add(nameof(Attributes)); } }
        public IDxResourceType ObjectTypeClass { get => _objectTypeClass; set { _objectTypeClass = value; ChangedProperties.Add(nameof(ObjectTypeClass)); } }
        [JsonInclude]
        [Readonly]
        public virtual int RulesCount { get => _rulesCount; private set { _rulesCount = value; ChangedProperties.Add(nameof(RulesCount)); } }
        [JsonInclude]
        [Readonly]
        public virtual int RelationshipsCount { get => _relationshipsCount; private set { _relationshipsCount = value; ChangedProperties.Add(nameof(RelationshipsCount)); } }
        [JsonInclude]
        [Readonly]
        public virtual int AssociationsCount { get => _associationsCount; private set { _associationsCount = value; ChangedProperties.Add(nameof(AssociationsCount)); } }
        [JsonInclude]
        [Readonly]
        public virtual int ApplicationSyncsCount { get => _applicationSyncsCount; private set { _applicationSyncsCount = value; ChangedProperties.Add(nameof(ApplicationSyncsCount)); } }
        [JsonInclude]
        [Readonly]
        public virtual int FutureActionsCount { get => _futureActionsCount; private set { _futureActionsCount = value; ChangedProperties.Add(nameof(FutureActionsCount)); } }
        public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
        public Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
