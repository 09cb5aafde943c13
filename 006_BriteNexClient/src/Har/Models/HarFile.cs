/*
 * The root HAR document, whose only property is the log.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarFile
    {
        [JsonPropertyName("log")]
        public HarLog Log { get; init; } = new();
    }
}
