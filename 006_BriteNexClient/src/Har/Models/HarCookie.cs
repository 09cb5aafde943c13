/*
 * A HAR cookie record. Name and value are required and default to empty strings. Path, domain,
 * expiry, the flags and the comment are optional and are left out during capture when null.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarCookie
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = string.Empty;

        [JsonPropertyName("value")]
        public string Value { get; init; } = string.Empty;

        [JsonPropertyName("path")]
        public string? Path { get; init; }

        [JsonPropertyName("domain")]
        public string? Domain { get; init; }

        [JsonPropertyName("expires")]
        public string? Expires { get; init; }

        [JsonPropertyName("httpOnly")]
        public bool? HttpOnly { get; init; }

        [JsonPropertyName("secure")]
        public bool? Secure { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
