/*
 * One HAR query-string parameter. A repeated key produces one record per value, and the conversion
 * turns null values into empty strings.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarQueryParam
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = string.Empty;

        [JsonPropertyName("value")]
        public string Value { get; init; } = string.Empty;

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
