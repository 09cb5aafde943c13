using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Project : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private string _name;
        private string _code;
        private string _details;
        private System.Nullable<System.DateTime> _startDate;
        private System.Nullable<System.DateTime> _endDate;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                this.ChangedProperties.Add("Name");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
                this.ChangedProperties.Add("Code");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Details
        {
            get
            {
                return _details;
            }

            set
            {
                _details = value;
                this.ChangedProperties.Add("Details");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;
                this.ChangedProperties.Add("StartDate");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
                this.ChangedProperties.Add("EndDate");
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
