/*
 * Patch request with an FQDN string, an enabled flag and a concurrency token. Each setter stores
 * the value and adds the property name to ChangedProperties.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyIdentifiersPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    /// <summary>
    /// The recorded name is "FQDN", matching the property name exactly. The case-insensitive set
    /// would match "fqdn" too.
    /// </summary>
    private string _fQDN = string.Empty;
    public string FQDN
    {
        get => _fQDN;
        set { _fQDN = value; ChangedProperties.Add("FQDN"); }
    }
    /// <summary>
    /// IsEnabled starts false and is not recorded until its setter runs, even when set to false.
    /// </summary>
    private bool _isEnabled;
    public bool IsEnabled
    {
        get => _isEnabled;
        set { _isEnabled = value; ChangedProperties.Add("IsEnabled"); }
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
