/*
 * A posted parameter in HAR form. The name is required; value, file name and content type are
 * optional and are left out during capture when null.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarParam
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = string.Empty;

        [JsonPropertyName("value")]
        public string? Value { get; init; }

        [JsonPropertyName("fileName")]
        public string? FileName { get; init; }

        [JsonPropertyName("contentType")]
        public string? ContentType { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
