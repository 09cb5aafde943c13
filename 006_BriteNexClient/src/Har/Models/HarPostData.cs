/*
 * A HAR request body with a MIME type, raw text and a list of form parameters. The list starts
 * empty, so it is always serialized.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarPostData
    {
        [JsonPropertyName("mimeType")]
        public string MimeType { get; init; } = string.Empty;

        [JsonPropertyName("text")]
        public string? Text { get; init; }

        [JsonPropertyName("params")]
        public List<HarParam> Params { get; init; } = new();

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
