/*
 * Post request bundling a module name, a description, a type enum, an optional Guid, chunk fields
 * and an uploaded IFormFile. Each setter stores the value and records the property name in
 * ChangedProperties. ContractMetadata and ChangedProperties are marked JsonIgnore and stay out of
 * JSON output.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class GcrsTenanciesPostRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _mainModuleName = string.Empty;
    public string MainModuleName
    {
        get => _mainModuleName;
        set { _mainModuleName = value; ChangedProperties.Add("MainModuleName"); }
    }
    private string _description = string.Empty;
    public string Description
    {
        get => _description;
        set { _description = value; ChangedProperties.Add("Description"); }
    }
    /// <summary>
    /// Type defaults to the enum's zero value and is not recorded until set. An unset Type and one
    /// set to that same value look alike except in ChangedProperties.
    /// </summary>
    private BriteNex.Client.Enums.GCRType _type;
    public BriteNex.Client.Enums.GCRType Type
    {
        get => _type;
        set { _type = value; ChangedProperties.Add("Type"); }
    }
    /// <summary>
    /// GcrId is a nullable Guid here, not a string as in IdentityApplicationsPatchRequest. Null
    /// means no value, and it is recorded once assigned.
    /// </summary>
    private global::System.Guid? _gcrId;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public global::System.Guid? GcrId
    {
        get => _gcrId;
        set { _gcrId = value; ChangedProperties.Add("GcrId"); }
    }
    private int? _chunkId;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public int? ChunkId
    {
        get => _chunkId;
        set { _chunkId = value; ChangedProperties.Add("ChunkId"); }
    }
    private bool? _isLastChunk;
    [BriteNex.OpenApi.Common.Attributes.Nullable]
    public bool? IsLastChunk
    {
        get => _isLastChunk;
        set { _isLastChunk = value; ChangedProperties.Add("IsLastChunk"); }
    }
    /// <summary>
    /// The default content is a zero-length FormFile, so reading Content without setting it yields
    /// an empty stream rather than null.
    /// </summary>
    private Microsoft.AspNetCore.Http.IFormFile _content = new Microsoft.AspNetCore.Http.FormFile(new global::System.IO.MemoryStream(), 0, 0, string.Empty, string.Empty);
    public Microsoft.AspNetCore.Http.IFormFile Content
    {
        get => _content;
        set { _content = value; ChangedProperties.Add("Content"); }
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
