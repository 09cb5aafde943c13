using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class CountryAttribute : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private int _id;
        private string _name;
        private string _alpha2;
        private string _alpha3;
        private string _customName;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
                this.ChangedProperties.Add("Id");
            }
        }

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
        public string Alpha2
        {
            get
            {
                return _alpha2;
            }

            set
            {
                _alpha2 = value;
                this.ChangedProperties.Add("Alpha2");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Alpha3
        {
            get
            {
                return _alpha3;
            }

            set
            {
                _alpha3 = value;
                this.ChangedProperties.Add("Alpha3");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string CustomName
        {
            get
            {
                return _customName;
            }

            set
            {
                _customName = value;
                this.ChangedProperties.Add("CustomName");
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
