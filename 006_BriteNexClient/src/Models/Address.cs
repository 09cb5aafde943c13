using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Address : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private string _administrativeArea = string.Empty;
        private string _companyName = string.Empty;
        private string _name = string.Empty;
        private BriteNex.Client.Models.CountryAttribute _country = new CountryAttribute();
        private string _subAdministrativeArea = string.Empty;
        private string _locality = string.Empty;
        private string _postalCode = string.Empty;
        private BriteNex.Client.Models.MultiValueStringAttribute[] _thoroughfares = Array.Empty<MultiValueStringAttribute>();
        private string _premise = string.Empty;
        private string _subPremise = string.Empty;
        private string _office = string.Empty;
        private string _room = string.Empty;
        private string _postOfficeBox = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public string AdministrativeArea
        {
            get
            {
                return _administrativeArea;
            }

            set
            {
                _administrativeArea = value;
                this.ChangedProperties.Add("AdministrativeArea");
            }
        }

        public string CompanyName
        {
            get
            {
                return _companyName;
            }

            set
            {
                _companyName = value;
                this.ChangedProperties.Add("CompanyName");
            }
        }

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

        public BriteNex.Client.Models.CountryAttribute Country
        {
            get
            {
                return _country;
            }

            set
            {
                _country = value;
                this.ChangedProperties.Add("Country");
            }
        }

        public string SubAdministrativeArea
        {
            get
            {
                return _subAdministrativeArea;
            }

            set
            {
                _subAdministrativeArea = value;
                this.ChangedProperties.Add("SubAdministrativeArea");
            }
        }

        public string Locality
        {
            get
            {
                return _locality;
            }

            set
            {
                _locality = value;
                this.ChangedProperties.Add("Locality");
            }
        }

        public string PostalCode
        {
            get
            {
                return _postalCode;
            }

            set
            {
                _postalCode = value;
                this.ChangedProperties.Add("PostalCode");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] Thoroughfares
        {
            get
            {
                return _thoroughfares;
            }

            set
            {
                _thoroughfares = value;
                this.ChangedProperties.Add("Thoroughfares");
            }
        }

        public string Premise
        {
            get
            {
                return _premise;
            }

            set
            {
                _premise = value;
                this.ChangedProperties.Add("Premise");
            }
        }

        public string SubPremise
        {
            get
            {
                return _subPremise;
            }

            set
            {
                _subPremise = value;
                this.ChangedProperties.Add("SubPremise");
            }
        }

        public string Office
        {
            get
            {
                return _office;
            }

            set
            {
                _office = value;
                this.ChangedProperties.Add("Office");
            }
        }

        public string Room
        {
            get
            {
                return _room;
            }

            set
            {
                _room = value;
                this.ChangedProperties.Add("Room");
            }
        }

        public string PostOfficeBox
        {
            get
            {
                return _postOfficeBox;
            }

            set
            {
                _postOfficeBox = value;
                this.ChangedProperties.Add("PostOfficeBox");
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
