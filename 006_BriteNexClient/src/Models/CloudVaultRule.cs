using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class CloudVaultRule : IContract
    {
        private Guid _id;
        public Guid Id
        {
            get => _id;
            set { _id = value; ChangedProperties.Add(nameof(Id)); }
        }

        private Guid _cloudVaultId;
        public Guid CloudVaultId
        {
            get => _cloudVaultId;
            set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); }
        }

        private int _ruleId;
        public int RuleId
        {
            get => _ruleId;
            set { _ruleId = value; ChangedProperties.Add(nameof(RuleId)); }
        }

        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); }
        }
        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
