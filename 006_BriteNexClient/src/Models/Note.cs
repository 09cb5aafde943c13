using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Note : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private System.Nullable<System.DateTime> _whenCreated;
        private System.Nullable<System.DateTime> _lastModified;
        private string _comment = string.Empty;
        private string _lastModifedBy = string.Empty;
        private string _createdBy = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> WhenCreated
        {
            get
            {
                return _whenCreated;
            }

            set
            {
                _whenCreated = value;
                this.ChangedProperties.Add("WhenCreated");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> LastModified
        {
            get
            {
                return _lastModified;
            }

            set
            {
                _lastModified = value;
                this.ChangedProperties.Add("LastModified");
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }

            set
            {
                _comment = value;
                this.ChangedProperties.Add("Comment");
            }
        }

        public string LastModifedBy
        {
            get
            {
                return _lastModifedBy;
            }

            set
            {
                _lastModifedBy = value;
                this.ChangedProperties.Add("LastModifedBy");
            }
        }

        public string CreatedBy
        {
            get
            {
                return _createdBy;
            }

            set
            {
                _createdBy = value;
                this.ChangedProperties.Add("CreatedBy");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }

            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }

        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
