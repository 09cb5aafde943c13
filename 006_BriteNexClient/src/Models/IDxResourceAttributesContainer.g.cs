using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxResourceAttributesContainer : IContract
    {
        private IDxResourceInternalAttributes _internal = new();
        private IDxResourceGeneralAttributes _general = new();
        private byte[]? _concurrencyToken = Array.Empty<byte>();

        public IDxResourceInternalAttributes Internal
        {
            get => _internal;
            set
            {
                _internal = value;
                ChangedProperties.Add("Internal");
            }
        }

        public IDxResourceGeneralAttributes General
        {
            get => _general;
            set
            {
                _general = value;
                ChangedProperties.Add("General");
            }
        }

        public byte[]? ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
