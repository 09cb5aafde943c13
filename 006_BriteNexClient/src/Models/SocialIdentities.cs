using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SocialIdentities : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private string _facebook;
        private string _google;
        private string _microsoft;
        private string _twitter;
        private string _linkedIn;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Facebook
        {
            get
            {
                return _facebook;
            }

            set
            {
                _facebook = value;
                this.ChangedProperties.Add("Facebook");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Google
        {
            get
            {
                return _google;
            }

            set
            {
                _google = value;
                this.ChangedProperties.Add("Google");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Microsoft
        {
            get
            {
                return _microsoft;
            }

            set
            {
                _microsoft = value;
                this.ChangedProperties.Add("Microsoft");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Twitter
        {
            get
            {
                return _twitter;
            }

            set
            {
                _twitter = value;
                this.ChangedProperties.Add("Twitter");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string LinkedIn
        {
            get
            {
                return _linkedIn;
            }

            set
            {
                _linkedIn = value;
                this.ChangedProperties.Add("LinkedIn");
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
