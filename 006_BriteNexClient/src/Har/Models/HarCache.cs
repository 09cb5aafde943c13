/*
 * The HAR cache block for an entry, holding optional cache states from before and after the
 * request. The capture serializer leaves out null states and comments.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarCache
    {
        [JsonPropertyName("beforeRequest")]
        public HarCacheState? BeforeRequest { get; init; }

        [JsonPropertyName("afterRequest")]
        public HarCacheState? AfterRequest { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }

    public class HarCacheState
    {
        [JsonPropertyName("expires")]
        public DateTime? Expires { get; init; }

        [JsonPropertyName("lastAccess")]
        public DateTime LastAccess { get; init; }

        [JsonPropertyName("eTag")]
        public string ETag { get; init; } = string.Empty;

        [JsonPropertyName("hitCount")]
        public int HitCount { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
