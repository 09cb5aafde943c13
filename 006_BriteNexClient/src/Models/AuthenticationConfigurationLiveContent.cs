using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AuthenticationConfigurationLiveContent : IContract
    {
        #region - Fields -
        private Guid _id;
        private Guid _tenancyId;
        private string _content = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();
        private Dictionary<string, object> _additionalData = new();
        #endregion

        #region - DynamicProperties -
        /// <summary>
        /// The contents of all extra and unknown properties in a provided payload
        /// </summary>
        public Dictionary<string, object> DynamicProperties
        {
            get
            {
                return _additionalData;
            }
            set
            {
                _additionalData = value;
            }
        }
        #endregion

        #region - ContractMetadata -
        /// <summary>
        /// Contract metadata to pass with the request()
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();
        #endregion

        #region - ChangedProperties -
        /// <summary>
        /// Tracks which properties have been changed
        /// </summary>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
        #endregion

        #region - Constructor -
        /// <summary>
        /// Constructor used to maintain the state of new objects being sent to the service
        /// </summary>
        public AuthenticationConfigurationLiveContent()
        {
        }
        #endregion

        #region - Id -
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            private set
            {
                _id = value;
                ChangedProperties.Add("Id");
            }
        }
        #endregion

        #region - TenancyId -
        /// <summary>
        /// The tenancy Id to use
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual Guid TenancyId
        {
            get
            {
                return _tenancyId;
            }
            private set
            {
                _tenancyId = value;
                ChangedProperties.Add("TenancyId");
            }
        }
        #endregion

        #region - Content -
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                ChangedProperties.Add("Content");
            }
        }
        #endregion

        #region - ConcurrencyToken -
        /// <summary>
        /// A token representing the latest version of the object in persistent storage
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
        #endregion
    }
}
