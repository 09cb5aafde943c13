/*
 * Patch request for an identity application with name fields, optional connection data, an
 * optional GcrId string, an optional disablement enum, an optional Guid and a concurrency token.
 * Each setter stores its value and then adds the property name to ChangedProperties, an ordinal
 * case-insensitive set that JSON serialization skips.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityApplicationsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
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
    /// <summary>
    /// ConnectionData starts null, unlike the non-nullable strings above, which start as empty
    /// strings. Both kinds are recorded only when their setter runs, including a set to null.
    /// </summary>
    private string? _connectionData;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public string? ConnectionData
    {
        get => _connectionData;
        set { _connectionData = value; ChangedProperties.Add("ConnectionData"); }
    }
    private string? _gcrId;
    /// <summary>
    /// GcrId and SyncsDisablementType carry both the IncludeInResponse and Nullable attributes,
    /// while ConnectionData and LegacyConnectorGuid carry only Nullable. The setters behave the
    /// same either way.
    /// </summary>
    [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public string? GcrId
    {
        get => _gcrId;
        set { _gcrId = value; ChangedProperties.Add("GcrId"); }
    }
    private BriteNex.Client.Enums.SyncsDisablementType? _syncsDisablementType;
    [BriteNex.OpenApi.Common.Attributes.IncludeInResponse]
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public BriteNex.Client.Enums.SyncsDisablementType? SyncsDisablementType
    {
        get => _syncsDisablementType;
        set { _syncsDisablementType = value; ChangedProperties.Add("SyncsDisablementType"); }
    }
    private global::System.Guid? _legacyConnectorGuid;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public global::System.Guid? LegacyConnectorGuid
    {
        get => _legacyConnectorGuid;
        set { _legacyConnectorGuid = value; ChangedProperties.Add("LegacyConnectorGuid"); }
    }
    private byte[] _concurrencyToken = global::System.Array.Empty<byte>();
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    /// <summary>
    /// Entries added to DynamicProperties are serialized with the request but never appear in
    /// ChangedProperties, since only the typed setters add names.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
