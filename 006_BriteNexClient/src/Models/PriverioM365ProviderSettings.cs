using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Wraps the settings of the Microsoft 365 provider.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioM365ProviderSettings : IContract
    {
        private PriverioM365ProviderSettingsData _data;
        private string _modelType = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        [JsonConstructor]
        internal PriverioM365ProviderSettings()
        {
            _data = new PriverioM365ProviderSettingsData();
        }

        public PriverioM365ProviderSettings(PriverioM365ProviderSettingsData data)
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
        /// Gets or sets the settings data.
        /// </summary>
        [RequiredInVersions(new string[] { })]
        public PriverioM365ProviderSettingsData Data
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
