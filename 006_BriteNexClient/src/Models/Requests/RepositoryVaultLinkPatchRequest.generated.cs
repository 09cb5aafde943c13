/*
 * Patch request with a primary flag and a concurrency token, where each setter stores the value
 * and adds the property name to ChangedProperties.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class RepositoryVaultLinkPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    /// <summary>
    /// IsPrimary defaults to false. Setting it to false records "IsPrimary", which an untouched
    /// request does not, though both read false.
    /// </summary>
    private bool _isPrimary;
    public bool IsPrimary
    {
        get => _isPrimary;
        set { _isPrimary = value; ChangedProperties.Add("IsPrimary"); }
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
