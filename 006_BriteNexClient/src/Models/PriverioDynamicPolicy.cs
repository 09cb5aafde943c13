using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Wraps the data of a policy.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioDynamicPolicy : IContract, IDynamicModel<PriverioDynamicPolicyData>
    {
        private PriverioDynamicPolicyData _data;
        private string _modelType = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        [JsonConstructor]
        internal PriverioDynamicPolicy()
        {
            _data = new PriverioDynamicPolicyData();
        }

        public PriverioDynamicPolicy(PriverioDynamicPolicyData data)
        {
            _data = data;
            ChangedProperties.Add("Data");
        }

        /// <summary>
        /// Gets or sets the model type.
        /// </summary>
        public string ModelType
        {
            get => _modelType;

            set
            {
                _modelType = value;
                ChangedProperties.Add("ModelType");
            }
        }

        /// <summary>
        /// Gets or sets the policy data.
        /// </summary>
        [DynamicModelData]
        [RequiredInVersions(new string[] { })]
        public PriverioDynamicPolicyData Data
        {
            get => _data;

            set
            {
                _data = value;
                ChangedProperties.Add("Data");
            }
        }

        /// <summary>
        /// Gets or sets the concurrency token.
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;

            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}
