using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class SchemaValidationResult : IContract
{
    private global::System.Nullable<bool> _isValid;
    private string[] _errors = [];
    private string[] _recommendations = [];
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the IsValid.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<bool> IsValid
    {
        get => _isValid;
        set
        {
            _isValid = value;
            ChangedProperties.Add("IsValid");
        }
    }

    /// <summary>
    /// Gets or sets the Errors.
    /// </summary>
    public string[] Errors
    {
        get => _errors;
        set
        {
            _errors = value;
            ChangedProperties.Add("Errors");
        }
    }

    /// <summary>
    /// Gets or sets the Recommendations.
    /// </summary>
    public string[] Recommendations
    {
        get => _recommendations;
        set
        {
            _recommendations = value;
            ChangedProperties.Add("Recommendations");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class FlowValidationResult : IContract
{
    private string _name = string.Empty;
    private global::System.Nullable<bool> _isValid;
    private string[] _errors = [];
    private string[] _recommendations = [];
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the Name.
    /// </summary>
    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add("Name");
        }
    }

    /// <summary>
    /// Gets or sets the IsValid.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<bool> IsValid
    {
        get => _isValid;
        set
        {
            _isValid = value;
            ChangedProperties.Add("IsValid");
        }
    }

    /// <summary>
    /// Gets or sets the Errors.
    /// </summary>
    public string[] Errors
    {
        get => _errors;
        set
        {
            _errors = value;
            ChangedProperties.Add("Errors");
        }
    }

    /// <summary>
    /// Gets or sets the Recommendations.
    /// </summary>
    public string[] Recommendations
    {
        get => _recommendations;
        set
        {
            _recommendations = value;
            ChangedProperties.Add("Recommendations");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ContentValidationResult : IContract
{
    private global::BriteNex.Client.Models.SchemaValidationResult _schemaValidationResult = new();
    private global::BriteNex.Client.Models.FlowValidationResult[] _flowsValidationResult = [];
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the SchemaValidationResult.
    /// </summary>
    public global::BriteNex.Client.Models.SchemaValidationResult SchemaValidationResult
    {
        get => _schemaValidationResult;
        set
        {
            _schemaValidationResult = value;
            ChangedProperties.Add("SchemaValidationResult");
        }
    }

    /// <summary>
    /// Gets or sets the FlowsValidationResult.
    /// </summary>
    public global::BriteNex.Client.Models.FlowValidationResult[] FlowsValidationResult
    {
        get => _flowsValidationResult;
        set
        {
            _flowsValidationResult = value;
            ChangedProperties.Add("FlowsValidationResult");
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
