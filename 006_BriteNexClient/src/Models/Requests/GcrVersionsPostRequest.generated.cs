/*
 * Post request carrying a version string, a version type enum, an optional chunk number, an
 * optional last-chunk flag and an uploaded IFormFile. As in the other requests, each setter
 * records its property name in ChangedProperties after storing the value, so only assigned fields
 * show up there.
 */
namespace BriteNex.Client.Models.Requests;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class GcrVersionsPostRequest : BriteNex.OpenApi.Common.Interfaces.IContract
{
    private string _version = string.Empty;
    public string Version
    {
        get => _version;
        set { _version = value; ChangedProperties.Add("Version"); }
    }
    private BriteNex.Client.Enums.VersionType _versionType;
    public BriteNex.Client.Enums.VersionType VersionType
    {
        get => _versionType;
        set { _versionType = value; ChangedProperties.Add("VersionType"); }
    }
    /// <summary>
    /// ChunkId and IsLastChunk start null and are not recorded until they are set. Assigning null
    /// records them too.
    /// </summary>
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
    /// Defaults to an empty FormFile over a new MemoryStream with offset 0 and length 0, so Content
    /// is not null unless a caller assigns null. The default is not recorded in ChangedProperties.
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
