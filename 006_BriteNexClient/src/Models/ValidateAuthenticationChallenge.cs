using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ValidateAuthenticationChallenge : IContract
    {
        private AuthenticationChallengeSet[] _questionSet = Array.Empty<AuthenticationChallengeSet>();        
        public AuthenticationChallengeSet[] QuestionSet
        {
            get => _questionSet;
            set { _questionSet = value; ChangedProperties.Add(nameof(QuestionSet)); }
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
