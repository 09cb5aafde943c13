using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models;

/// <summary>
/// Internal attributes section for the IdmResource object type.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxResourceInternalAttributes : global::BriteNex.OpenApi.Common.Interfaces.IContract {
    /// <summary>
    /// Preferred UI language.
    /// </summary>
    [Nullable]
    public string? PreferredLanguage { get => _preferredLanguage; set { _preferredLanguage = value; ChangedProperties.Add("PreferredLanguage"); } }
    /// <summary>
    /// Concurrency control token.  System populated -- not modifiable in apply statements.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    private string? _preferredLanguage;
    private byte[] _concurrencyToken = Array.Empty<byte>();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
}
