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
    public class IDxContactInternalAttributes : IContract
    {
        private string? _preferredLanguage;
        private int? _legacyClassification;
        private int? _legacyTenancyId;
        private Guid? _legacyConnectorGuid;
        private byte[]? _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public string? PreferredLanguage
        {
            get => _preferredLanguage;
            set
            {
                _preferredLanguage = value;
                ChangedProperties.Add("PreferredLanguage");
            }
        }

        [Nullable]
        public int? LegacyClassification
        {
            get => _legacyClassification;
            set
            {
                _legacyClassification = value;
                ChangedProperties.Add("LegacyClassification");
            }
        }

        [Nullable]
        public int? LegacyTenancyId
        {
            get => _legacyTenancyId;
            set
            {
                _legacyTenancyId = value;
                ChangedProperties.Add("LegacyTenancyId");
            }
        }

        [Nullable]
        public Guid? LegacyConnectorGuid
        {
            get => _legacyConnectorGuid;
            set
            {
                _legacyConnectorGuid = value;
                ChangedProperties.Add("LegacyConnectorGuid");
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
