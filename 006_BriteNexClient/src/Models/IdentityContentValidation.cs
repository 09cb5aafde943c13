using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityContentValidation : IContract
{
    private string _content = string.Empty;
    private global::BriteNex.Client.Enums.IDxFlow[] _flows = [];
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the Content.
    /// </summary>
    public string Content
    {
        get => _content;
        set
        {
            _content = value;
            ChangedProperties.Add("Content");
        }
    }

    /// <summary>
    /// Gets or sets the Flows.
    /// </summary>
    public global::BriteNex.Client.Enums.IDxFlow[] Flows
    {
        get => _flows;
        set
        {
            _flows = value;
            ChangedProperties.Add("Flows");
        }
    }

    /// <summary>
    /// Gets or sets the ConcurrencyToken.
    /// </summary>
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add("ConcurrencyToken");
        }
    }

    /// <summary>
    /// Gets or sets the DynamicProperties.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = [];

    /// <summary>
    /// Gets or sets the ContractMetadata.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = [];

    /// <summary>
    /// Gets the ChangedProperties.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
