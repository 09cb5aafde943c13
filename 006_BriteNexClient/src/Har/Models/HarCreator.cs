/*
 * Identifies the producing library in a HAR log.
 */
using System.Reflection;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarCreator
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = "BriteNex.Client";

        /// <summary>
        /// Taken from the executing assembly's version, or 1.0.0 when the assembly has none.
        /// </summary>
        [JsonPropertyName("version")]
        public string Version { get; init; } = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "1.0.0";

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
