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
    public class GcrVersion : IContract
    {
        
        public GcrVersion(
)
        {
        }
        private Guid _id;
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get => _id;
            private set { _id = value; ChangedProperties.Add("Id"); }
        }
        private Guid _gcrId;
        [JsonInclude]
        [Readonly]
        public virtual Guid GcrId
        {
            get => _gcrId;
            private set { _gcrId = value; ChangedProperties.Add("GcrId"); }
        }
        private DateTime _createdTS;
        public DateTime CreatedTS
        {
            get => _createdTS;
            set { _createdTS = value; ChangedProperties.Add("CreatedTS"); }
        }
        private DateTime? _deletedTS;
        [Nullable]
        public DateTime? DeletedTS
        {
            get => _deletedTS;
            set { _deletedTS = value; ChangedProperties.Add("DeletedTS"); }
        }
        private string _path = String.Empty;
        public string Path
        {
            get => _path;
            set { _path = value; ChangedProperties.Add("Path"); }
        }
        private string _version = String.Empty;
        [JsonInclude]
        [Readonly]
        public virtual string Version
        {
            get => _version;
            private set { _version = value; ChangedProperties.Add("Version"); }
        }
        private VersionType _versionType;
        public VersionType VersionType
        {
            get => _versionType;
            set { _versionType = value; ChangedProperties.Add("VersionType"); }
        }
        private bool _active;
        public bool Active
        {
            get => _active;
            set { _active = value; ChangedProperties.Add("Active"); }
        }
        private bool _isPublic;
        public bool IsPublic
        {
            get => _isPublic;
            set { _isPublic = value; ChangedProperties.Add("IsPublic"); }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
        }

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
