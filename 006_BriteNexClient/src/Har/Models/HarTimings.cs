/*
 * Per-phase timings of a HAR entry, in milliseconds. Every phase defaults to -1, which HAR 1.2
 * uses for a phase that does not apply or was not measured. An entry built without timing data
 * therefore still serializes valid numbers.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarTimings
    {
        [JsonPropertyName("blocked")]
        public double Blocked { get; init; } = -1;

        [JsonPropertyName("dns")]
        public double Dns { get; init; } = -1;

        [JsonPropertyName("connect")]
        public double Connect { get; init; } = -1;

        [JsonPropertyName("send")]
        public double Send { get; init; } = -1;

        [JsonPropertyName("wait")]
        public double Wait { get; init; } = -1;

        [JsonPropertyName("receive")]
        public double Receive { get; init; } = -1;

        [JsonPropertyName("ssl")]
        public double Ssl { get; init; } = -1;

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
