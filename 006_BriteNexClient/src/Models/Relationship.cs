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
    /// DTO representing a Relationship from App Repo Object to another External Object.
    /// </summary>
    /// <remarks>
    /// This is used to get Relationship information.
    /// </remarks>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class Relationship : IContract
    {
        private string _attribute = string.Empty;

        /// <summary>
        /// Schema name of the Relationship attribute.
        /// </summary>
        public string Attribute { get => _attribute; set { _attribute = value; ChangedProperties.Add(nameof(Attribute)); } }

        private AttributeType _attributeType;

        /// <summary>
        /// Type of the Relationship (Attribute, Link, Activity).
        /// </summary>
        public AttributeType AttributeType { get => _attributeType; set { _attributeType = value; ChangedProperties.Add(nameof(AttributeType)); } }

        private string _objectType;

        /// <summary>
        /// The ID Schema Type that the Relationship points to.
        /// </summary>
        [Readonly]
        [JsonInclude]
        [Nullable]
        public virtual string ObjectType { get => _objectType; private set { _objectType = value; ChangedProperties.Add(nameof(ObjectType)); } }

        private int _count;

        /// <summary>
        /// Total count of Relationship Values.
        /// </summary>
        /// <remarks>
        /// Populated only by Get Metadata Operations. IDX always automatically syncs
        /// the latest value count as part of synchronize requests, so this value is always
        /// kept up to date.
        /// </remarks>
        public int Count { get => _count; set { _count = value; ChangedProperties.Add(nameof(Count)); } }

        private int _countOfAdds;

        /// <summary>
        /// Count of Values that have been added since the last synchronization.
        /// </summary>
        public int CountOfAdds { get => _countOfAdds; set { _countOfAdds = value; ChangedProperties.Add(nameof(CountOfAdds)); } }

        private int _countOfRemoves;

        /// <summary>
        /// Count of Values that have been removed since the last synchronization.
        /// </summary>
        public int CountOfRemoves { get => _countOfRemoves; set { _countOfRemoves = value; ChangedProperties.Add(nameof(CountOfRemoves)); } }

        private Guid? _appRepoObjectId;

        /// <summary>
        /// Id of an App Repo Object that the Relationship refers to.
        /// </summary>
        /// <remarks>
        /// If the App Repo Object is not available, this value will be null.
        /// </remarks>
        [Nullable]
        public Guid? AppRepoObjectId { get => _appRepoObjectId; set { _appRepoObjectId = value; ChangedProperties.Add(nameof(AppRepoObjectId)); } }

        private string _objectAnchor;

        /// <summary>
        /// Object Anchor that the App Repo Object refers to
        /// </summary>
        /// <remarks>
        /// If the App Repo Object is not supplied, this value will be null.
        /// </remarks>
        [Nullable]
        public string ObjectAnchor { get => _objectAnchor; set { _objectAnchor = value; ChangedProperties.Add(nameof(ObjectAnchor)); } }

        private PendingMultiValueActionType? _pendingInboundAction;

        /// <summary>
        /// Pending Inbound Action type for the Relationship.
        /// </summary>
        [Nullable]
        public PendingMultiValueActionType? PendingInboundAction { get => _pendingInboundAction; set { _pendingInboundAction = value; ChangedProperties.Add(nameof(PendingInboundAction)); } }

        private PendingMultiValueActionType? _pendingExportAction;

        /// <summary>
        /// Pending Export Action type for the Relationship.
        /// </summary>
        [Nullable]
        public PendingMultiValueActionType? PendingExportAction { get => _pendingExportAction; set { _pendingExportAction = value; ChangedProperties.Add(nameof(PendingExportAction)); } }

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
