/*
 * Carries a cluster patch request whose setters each store the value and then add the property
 * name to ChangedProperties. That set compares names ordinally and ignores case, so repeated
 * assignments leave one entry, and reading a property never adds one.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class ClustersPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _name = string.Empty;
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }
    /// <summary>
    /// Priority starts at 0 and IsDefault starts at false without being recorded. Assigning those
    /// same values still adds their names.
    /// </summary>
    private int _priority;
    public int Priority
    {
        get => _priority;
        set { _priority = value; ChangedProperties.Add("Priority"); }
    }
    private bool _isDefault;
    public bool IsDefault
    {
        get => _isDefault;
        set { _isDefault = value; ChangedProperties.Add("IsDefault"); }
    }
    /// <summary>
    /// Setting RuleId to null still records "RuleId". A fresh request and one built with RuleId =
    /// null both read null, but only the second has the name in ChangedProperties, which is how an
    /// explicit clear differs from no change.
    /// </summary>
    private int? _ruleId;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public int? RuleId
    {
        get => _ruleId;
        set { _ruleId = value; ChangedProperties.Add("RuleId"); }
    }
    private string _description = string.Empty;
    public string Description
    {
        get => _description;
        set { _description = value; ChangedProperties.Add("Description"); }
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
