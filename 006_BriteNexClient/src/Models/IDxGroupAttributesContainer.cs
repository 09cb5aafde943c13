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
/// Attribute container for the IdmGroup object type.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxGroupAttributesContainer : global::BriteNex.OpenApi.Common.Interfaces.IContract {
    /// <summary>
    /// Internal attributes.
    /// </summary>
    public global::BriteNex.Client.Models.IDxGroupInternalAttributes Internal { get => _internal; set { _internal = value; ChangedProperties.Add("Internal"); } }
    /// <summary>
    /// General attributes.
    /// </summary>
    public global::BriteNex.Client.Models.IDxGroupGeneralAttributes General { get => _general; set { _general = value; ChangedProperties.Add("General"); } }
    /// <summary>
    /// Microsoft attributes.
    /// </summary>
    public global::BriteNex.Client.Models.IDxGroupMicrosoftAttributes Microsoft { get => _microsoft; set { _microsoft = value; ChangedProperties.Add("Microsoft"); } }
    /// <summary>
    /// MicrosoftExchange attributes.
    /// </summary>
    public global::BriteNex.Client.Models.IDxGroupMicrosoftExchangeAttributes MicrosoftExchange { get => _microsoftExchange; set { _microsoftExchange = value; ChangedProperties.Add("MicrosoftExchange"); } }
    /// <summary>
    /// Concurrency control token.  System populated -- not modifiable in apply statements.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    private IDxGroupInternalAttributes _internal = new IDxGroupInternalAttributes();
    private IDxGroupGeneralAttributes _general = new IDxGroupGeneralAttributes();
    private IDxGroupMicrosoftAttributes _microsoft = new IDxGroupMicrosoftAttributes();
    private IDxGroupMicrosoftExchangeAttributes _microsoftExchange = new IDxGroupMicrosoftExchangeAttributes();
    private byte[] _concurrencyToken = Array.Empty<byte>();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
}
