/*
 * Patch request with a public flag and a concurrency token. Each setter stores its value and adds
 * the property name to ChangedProperties, which JSON serialization skips.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class GcrVersionsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private bool _isPublic;
    public bool IsPublic
    {
        get => _isPublic;
        set { _isPublic = value; ChangedProperties.Add("IsPublic"); }
    }
    /// <summary>
    /// The setter keeps the caller's array reference, so changing its bytes later alters the token
    /// without touching ChangedProperties.
    /// </summary>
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
