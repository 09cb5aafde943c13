using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Base type of the providers.
    /// </summary>
    [JsonPolymorphic]
    [JsonDerivedType(typeof(PriverioM365Provider), "M365")]
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioDynamicProvider : IContract
    {
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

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

        /// <summary>
        /// Returns this provider as the given provider type.
        /// </summary>
        public T As<T>() where T : PriverioDynamicProvider
        {
            if (this is T provider)
            {
                return provider;
            }

            throw new InvalidCastException();
        }

        public PriverioDynamicProvider()
        {
        }
    }
}
