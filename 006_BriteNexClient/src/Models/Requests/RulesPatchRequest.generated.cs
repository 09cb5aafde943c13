/*
 * Patch request for a rule's name, description and query text plus a concurrency token. Each
 * setter stores the value and adds its name to ChangedProperties.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class RulesPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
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
    private string _query = string.Empty;
    public string Query
    {
        get => _query;
        set { _query = value; ChangedProperties.Add("Query"); }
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
    /// <summary>
    /// Uses StringComparer.OrdinalIgnoreCase, so Contains("query") and Contains("Query") both match
    /// after Query is set. The property has no setter, so the set itself cannot be swapped, though
    /// its contents can be changed by any caller.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
