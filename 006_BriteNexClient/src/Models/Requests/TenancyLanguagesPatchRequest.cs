using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models.Requests
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenancyLanguagesPatchRequest : IContract
    {
        #region - Fields -
        private bool _isEnabled;
        private bool _isSystem;
        private bool _isDefault;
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
        public TenancyLanguagesPatchRequest()
        {
        }
        #endregion

        #region - IsEnabled -
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                ChangedProperties.Add("IsEnabled");
            }
        }
        #endregion

        #region - IsSystem -
        public bool IsSystem
        {
            get
            {
                return _isSystem;
            }
            set
            {
                _isSystem = value;
                ChangedProperties.Add("IsSystem");
            }
        }
        #endregion

        #region - IsDefault -
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
                ChangedProperties.Add("IsDefault");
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
