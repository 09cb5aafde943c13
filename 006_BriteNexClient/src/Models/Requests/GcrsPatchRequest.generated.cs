/*
 * Patch request with three string fields and a concurrency token, all starting non-null. Every
 * setter stores the value and then adds its name to the case-insensitive ChangedProperties set.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class GcrsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _name = string.Empty;
    public string Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }
    private string _description = string.Empty;
    public string Description
    {
        get => _description;
        set { _description = value; ChangedProperties.Add("Description"); }
    }
    /// <summary>
    /// Assigning the same text again still calls Add, but the set keeps a single "MainModuleName"
    /// entry. ChangedProperties therefore tells whether a field was set, not how often or whether
    /// its value differs.
    /// </summary>
    private string _mainModuleName = string.Empty;
    public string MainModuleName
    {
        get => _mainModuleName;
        set { _mainModuleName = value; ChangedProperties.Add("MainModuleName"); }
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
