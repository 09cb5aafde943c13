using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class GlobalSecurityQuestion : IContract
    {
        #region - Fields -
        private int _id;
        private string _question = string.Empty;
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
        public GlobalSecurityQuestion()
        {
        }
        #endregion

        #region - Id -
        /// <summary>
        /// The unique Id of the Question
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual int Id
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

        #region - Question -
        /// <summary>
        /// The text of the question
        /// </summary>
        public string Question
        {
            get
            {
                return _question;
            }
            set
            {
                _question = value;
                ChangedProperties.Add("Question");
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
