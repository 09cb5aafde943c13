/*
 * Holds the fields of an application patch request and records the name of every property whose
 * setter has run in ChangedProperties. Each setter stores the value first and then adds the name,
 * so assigned fields can be told apart from ones left at their defaults.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class ApplicationsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _name = string.Empty;
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }
    private string _shortName = string.Empty;
    public string ShortName
    {
        get => _shortName;
        set { _shortName = value; ChangedProperties.Add("ShortName"); }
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
    /// <summary>
    /// DynamicProperties is public and not marked JsonIgnore, so JSON serialization writes it as a
    /// nested object. Setting it or adding entries to it records nothing in ChangedProperties.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
