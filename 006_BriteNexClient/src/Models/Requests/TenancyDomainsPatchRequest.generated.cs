/*
 * Patch request carrying a domain status and a concurrency token. Each setter stores the value and
 * then adds the property name to ChangedProperties.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenancyDomainsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    /// <summary>
    /// Status defaults to the enum's zero value without being recorded, so only ChangedProperties
    /// shows whether a status was actually assigned.
    /// </summary>
    private BriteNex.Client.Enums.DomainStatus _status;
    public BriteNex.Client.Enums.DomainStatus Status
    {
        get => _status;
        set { _status = value; ChangedProperties.Add("Status"); }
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
