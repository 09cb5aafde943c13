/*
 * A HAR response record holding the status code and text, HTTP version, cookies, headers, body
 * content, redirect target and sizes. HttpVersion defaults to HTTP/1.1 and RedirectUrl to an empty
 * string unless they are set.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarResponse
    {
        [JsonPropertyName("status")]
        public int Status { get; init; }

        [JsonPropertyName("statusText")]
        public string StatusText { get; init; } = string.Empty;

        [JsonPropertyName("httpVersion")]
        public string HttpVersion { get; init; } = "HTTP/1.1";

        [JsonPropertyName("cookies")]
        public List<HarCookie> Cookies { get; init; } = new();

        [JsonPropertyName("headers")]
        public List<HarHeader> Headers { get; init; } = new();

        [JsonPropertyName("content")]
        public HarContent Content { get; init; } = new();

        [JsonPropertyName("redirectURL")]
        public string RedirectUrl { get; init; } = string.Empty;

        /// <summary>
        /// Stays at -1, the HAR value for an unknown size, unless the creator sets it. The response
        /// conversion sets only bodySize.
        /// </summary>
        [JsonPropertyName("headersSize")]
        public long HeadersSize { get; init; } = -1;

        [JsonPropertyName("bodySize")]
        public long BodySize { get; init; } = -1;

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
