/*
 * Patch request for a policy whose Type must be given by callers. The public constructor takes it
 * and records "Type" in ChangedProperties, while the internal parameterless constructor is marked
 * for JSON deserialization. Every setter, as elsewhere, stores the value and then adds the
 * property name.
 */
namespace BriteNex.Client.Models.Requests;
using System = global::System;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioPoliciesPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    /// <summary>
    /// Records nothing, so properties start at their defaults and only those later filled through
    /// setters appear in ChangedProperties.
    /// </summary>
    [System.Text.Json.Serialization.JsonConstructor]
    internal PriverioPoliciesPatchRequest()
    {
    }
    /// <summary>
    /// Field initializers run before this body, so ChangedProperties already exists when Type is
    /// added. Writing the field directly skips the setter but records the same name, since
    /// nameof(Type) is "Type".
    /// </summary>
    public PriverioPoliciesPatchRequest(BriteNex.Client.Enums.PriverioPolicyType type)
    {
        _type = type;
        ChangedProperties.Add(nameof(Type));
    }
    private BriteNex.Client.Enums.PriverioPolicyType _type;
    [BriteNex.OpenApi.Common.Attributes.RequiredInVersions()]
    [BriteNex.OpenApi.Common.Attributes.DynamicModelDiscriminator]
    public BriteNex.Client.Enums.PriverioPolicyType Type
    {
        get => _type;
        set { _type = value; ChangedProperties.Add("Type"); }
    }
    private string _name = string.Empty;
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }
    private PriverioDynamicPolicy _policyData = new PriverioDynamicPolicy();
    [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
    public PriverioDynamicPolicy PolicyData
    {
        get => _policyData;
        set { _policyData = value; ChangedProperties.Add("PolicyData"); }
    }
    private byte[] _concurrencyToken = global::System.Array.Empty<byte>();
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
