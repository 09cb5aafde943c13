/*
 * The HAR log body, holding the format version, the creator and the entries array.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarLog
    {
        [JsonPropertyName("version")]
        public string Version { get; init; } = "1.2";

        [JsonPropertyName("creator")]
        public HarCreator Creator { get; init; } = new();

        [JsonPropertyName("entries")]
        public List<HarEntry> Entries { get; init; } = new();

        /// <summary>
        /// Must stay null for appends to work, because the capture service expects entries to close
        /// the file.
        /// </summary>
        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
