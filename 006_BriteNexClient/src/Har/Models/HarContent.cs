/*
 * Describes a HAR response body: its size in bytes, its MIME type, and optional text, encoding and
 * compression. Nullable fields are left out during capture when they are null.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarContent
    {
        [JsonPropertyName("size")]
        public long Size { get; init; }

        [JsonPropertyName("compression")]
        public long? Compression { get; init; }

        [JsonPropertyName("mimeType")]
        public string MimeType { get; init; } = string.Empty;

        [JsonPropertyName("text")]
        public string? Text { get; init; }

        [JsonPropertyName("encoding")]
        public string? Encoding { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
