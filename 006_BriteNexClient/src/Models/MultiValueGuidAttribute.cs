using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class MultiValueGuidAttribute : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private System.Nullable<System.DateTime> _deletedTs;
        private System.Nullable<System.DateTime> _lastInboundTs;
        private System.Guid _value;
        private System.Nullable<bool> _isPrimary;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> DeletedTs
        {
            get
            {
                return _deletedTs;
            }

            set
            {
                _deletedTs = value;
                this.ChangedProperties.Add("DeletedTs");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> LastInboundTs
        {
            get
            {
                return _lastInboundTs;
            }

            set
            {
                _lastInboundTs = value;
                this.ChangedProperties.Add("LastInboundTs");
            }
        }

        public System.Guid Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
                this.ChangedProperties.Add("Value");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<bool> IsPrimary
        {
            get
            {
                return _isPrimary;
            }

            set
            {
                _isPrimary = value;
                this.ChangedProperties.Add("IsPrimary");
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
