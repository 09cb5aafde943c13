using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ApplicationAttribute : IContract
    {
        
        private Guid? _application;
        [Nullable]
        public Guid? Application
        {
            get => _application;
            set { _application = value; ChangedProperties.Add(nameof(Application)); }
        }

        private string _value = string.Empty;
        public string Value
        {
            get => _value;
            set { _value = value; ChangedProperties.Add(nameof(Value)); }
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
