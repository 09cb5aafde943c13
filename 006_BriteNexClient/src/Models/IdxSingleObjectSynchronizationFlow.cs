using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IdxSingleObjectSynchronizationFlow : IContract
    {
        private Guid? _syncId;
        [Nullable]
        public Guid? SyncId
        {
            get => _syncId;
            set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); }
        }

        private string _syncName;
        [Nullable]
        public string SyncName
        {
            get => _syncName;
            set { _syncName = value; ChangedProperties.Add(nameof(SyncName)); }
        }

        private bool _debugLog;
        public bool DebugLog
        {
            get => _debugLog;
            set { _debugLog = value; ChangedProperties.Add(nameof(DebugLog)); }
        }

        private int? _batchSize;
        [Nullable]
        public int? BatchSize
        {
            get => _batchSize;
            set { _batchSize = value; ChangedProperties.Add(nameof(BatchSize)); }
        }

        private int? _referenceBatchSize;
        [Nullable]
        public int? ReferenceBatchSize
        {
            get => _referenceBatchSize;
            set { _referenceBatchSize = value; ChangedProperties.Add(nameof(ReferenceBatchSize)); }
        }

        private bool _overrideDisablement;
        public bool OverrideDisablement
        {
            get => _overrideDisablement;
            set { _overrideDisablement = value; ChangedProperties.Add(nameof(OverrideDisablement)); }
        }

        private string[] _sourceObjectTypes = Array.Empty<string>();
        
        public string[] SourceObjectTypes
        {
            get => _sourceObjectTypes;
            set { _sourceObjectTypes = value; ChangedProperties.Add(nameof(SourceObjectTypes)); }
        }

        private AttributePrecedenceAuthorityType? _attributePrecedenceAuthority;
        [Nullable]
        public AttributePrecedenceAuthorityType? AttributePrecedenceAuthority
        {
            get => _attributePrecedenceAuthority;
            set { _attributePrecedenceAuthority = value; ChangedProperties.Add(nameof(AttributePrecedenceAuthority)); }
        }

        private DeltaType? _attributeDeltaType;
        [Nullable]
        public DeltaType? AttributeDeltaType
        {
            get => _attributeDeltaType;
            set { _attributeDeltaType = value; ChangedProperties.Add(nameof(AttributeDeltaType)); }
        }

        private bool _includePreviouslyDeletedObjects;
        public bool IncludePreviouslyDeletedObjects
        {
            get => _includePreviouslyDeletedObjects;
            set { _includePreviouslyDeletedObjects = value; ChangedProperties.Add(nameof(IncludePreviouslyDeletedObjects)); }
        }

        private bool _ignoreReferenceHash;
        public bool IgnoreReferenceHash
        {
            get => _ignoreReferenceHash;
            set { _ignoreReferenceHash = value; ChangedProperties.Add(nameof(IgnoreReferenceHash)); }
        }

        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); }
        }
        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
