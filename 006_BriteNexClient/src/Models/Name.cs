using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Name : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private string _namePrefix = string.Empty;
        private string _nameSuffix = string.Empty;
        private BriteNex.Client.Models.MultiValueStringAttribute[] _givenNames = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _middleNames = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _lastNames = Array.Empty<MultiValueStringAttribute>();
        private string _fullName = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public string NamePrefix
        {
            get
            {
                return _namePrefix;
            }

            set
            {
                _namePrefix = value;
                this.ChangedProperties.Add("NamePrefix");
            }
        }

        public string NameSuffix
        {
            get
            {
                return _nameSuffix;
            }

            set
            {
                _nameSuffix = value;
                this.ChangedProperties.Add("NameSuffix");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] GivenNames
        {
            get
            {
                return _givenNames;
            }

            set
            {
                _givenNames = value;
                this.ChangedProperties.Add("GivenNames");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] MiddleNames
        {
            get
            {
                return _middleNames;
            }

            set
            {
                _middleNames = value;
                this.ChangedProperties.Add("MiddleNames");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] LastNames
        {
            get
            {
                return _lastNames;
            }

            set
            {
                _lastNames = value;
                this.ChangedProperties.Add("LastNames");
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }

            set
            {
                _fullName = value;
                this.ChangedProperties.Add("FullName");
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
