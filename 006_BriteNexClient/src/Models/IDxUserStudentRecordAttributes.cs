namespace BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Text.Json.Serialization;
using System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Web;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserStudentRecordAttributes: IContract
{
    private string _studentID;
    private EducationalInstitute _educationalInstitutions = new EducationalInstitute();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    public EducationalInstitute EducationalInstitutions
    {
        get => _educationalInstitutions;
        set
        {
            _educationalInstitutions = value;
            ChangedProperties.Add(nameof(EducationalInstitutions));
        }
    }

    [Nullable]
    public string? StudentID
    {
        get => _studentID;
        set
        {
            _studentID = value;
            ChangedProperties.Add(nameof(StudentID));
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    /// <summary>
    ///     Tracks the properties that have been changed on this contract. By default this contains no items, but as members
    ///     are added/removed they are marked changed and then will get serialized in subsequent request
    /// </summary>
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
