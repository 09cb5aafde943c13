using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AuthenticationChallengeSet : IContract
    {
        private int _id;
        public int Id
        {
            get => _id;
            set { _id = value; ChangedProperties.Add(nameof(Id)); }
        }

        private int _securityQuestionId;
        public int SecurityQuestionId
        {
            get => _securityQuestionId;
            set { _securityQuestionId = value; ChangedProperties.Add(nameof(SecurityQuestionId)); }
        }

        private SecurityQuestion _securityQuestion = new SecurityQuestion();        
        public SecurityQuestion SecurityQuestion
        {
            get => _securityQuestion;
            set { _securityQuestion = value; ChangedProperties.Add(nameof(SecurityQuestion)); }
        }

        private string _answer = string.Empty;
        public string Answer
        {
            get => _answer;
            set { _answer = value; ChangedProperties.Add(nameof(Answer)); }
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
