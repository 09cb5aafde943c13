using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.Collections.Generic;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactStudentRecordAttributes : IContract
    {
        private EducationalInstitute _educationalInstitutions = new();
        private string? _studentID;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public EducationalInstitute EducationalInstitutions
        {
            get => _educationalInstitutions;
            set { _educationalInstitutions = value; ChangedProperties.Add(nameof(EducationalInstitutions)); }
        }

        [Nullable]
        public string? StudentID
        {
            get => _studentID;
            set { _studentID = value; ChangedProperties.Add(nameof(StudentID)); }
        }

        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); }
        }

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
