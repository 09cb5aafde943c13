/*
 * Patch request holding a security stamp, a RecoveryDetail object and a concurrency token,
 * recording each assigned property name in ChangedProperties.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityIdxUserAuthProfilePatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _securityStamp = string.Empty;
    public string SecurityStamp
    {
        get => _securityStamp;
        set { _securityStamp = value; ChangedProperties.Add("SecurityStamp"); }
    }
    /// <summary>
    /// RecoveryDetail starts as a new instance, and editing its members in place does not run this
    /// setter. "RecoveryDetail" is added to ChangedProperties only when the whole object is
    /// assigned.
    /// </summary>
    private RecoveryDetail _recoveryDetail = new RecoveryDetail();
    [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
    public RecoveryDetail RecoveryDetail
    {
        get => _recoveryDetail;
        set { _recoveryDetail = value; ChangedProperties.Add("RecoveryDetail"); }
    }
    private byte[] _concurrencyToken = global::System.Array.Empty<byte>();
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    /// <summary>
    /// Only ContractMetadata and ChangedProperties are marked JsonIgnore, so the stamp,
    /// RecoveryDetail, token and DynamicProperties are all written to JSON.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
