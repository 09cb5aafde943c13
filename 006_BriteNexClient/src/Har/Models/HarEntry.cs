/*
 * One HAR log entry, pairing a request with its response along with timing, cache and connection
 * details. Request, Response, Cache and Timings start as empty objects, so they always appear in
 * the output even if never set. The nullable strings are left out during capture when null.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarEntry
    {
        [JsonPropertyName("pageref")]
        public string? PageRef { get; init; }

        [JsonPropertyName("startedDateTime")]
        public DateTime StartedDateTime { get; init; }

        [JsonPropertyName("time")]
        public double Time { get; init; }

        [JsonPropertyName("request")]
        public HarRequest Request { get; init; } = new();

        [JsonPropertyName("response")]
        public HarResponse Response { get; init; } = new();

        [JsonPropertyName("cache")]
        public HarCache Cache { get; init; } = new();

        [JsonPropertyName("timings")]
        public HarTimings Timings { get; init; } = new();

        [JsonPropertyName("serverIPAddress")]
        public string? ServerIPAddress { get; init; }

        [JsonPropertyName("connection")]
        public string? Connection { get; init; }

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
