using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Telephone : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private BriteNex.Client.Models.MultiValueStringAttribute[] _mobileNumbers = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _faxNumbers = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _ipNumbers = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _landlineNumbers = Array.Empty<MultiValueStringAttribute>();
        private BriteNex.Client.Models.MultiValueStringAttribute[] _pagerNumbers = Array.Empty<MultiValueStringAttribute>();
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public BriteNex.Client.Models.MultiValueStringAttribute[] MobileNumbers
        {
            get
            {
                return _mobileNumbers;
            }

            set
            {
                _mobileNumbers = value;
                this.ChangedProperties.Add("MobileNumbers");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] FaxNumbers
        {
            get
            {
                return _faxNumbers;
            }

            set
            {
                _faxNumbers = value;
                this.ChangedProperties.Add("FaxNumbers");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] IpNumbers
        {
            get
            {
                return _ipNumbers;
            }

            set
            {
                _ipNumbers = value;
                this.ChangedProperties.Add("IpNumbers");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] LandlineNumbers
        {
            get
            {
                return _landlineNumbers;
            }

            set
            {
                _landlineNumbers = value;
                this.ChangedProperties.Add("LandlineNumbers");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] PagerNumbers
        {
            get
            {
                return _pagerNumbers;
            }

            set
            {
                _pagerNumbers = value;
                this.ChangedProperties.Add("PagerNumbers");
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
