/*
 * A HAR request record holding the method, URL, HTTP version, cookies, headers, query parameters
 * and an optional body. HttpVersion stays at its fixed HTTP/1.1 default unless the creator sets
 * it.
 */
using System.Text.Json.Serialization;

namespace BriteNex.Client.Har.Models
{
    public class HarRequest
    {
        [JsonPropertyName("method")]
        public string Method { get; init; } = string.Empty;

        [JsonPropertyName("url")]
        public string Url { get; init; } = string.Empty;

        [JsonPropertyName("httpVersion")]
        public string HttpVersion { get; init; } = "HTTP/1.1";

        [JsonPropertyName("cookies")]
        public List<HarCookie> Cookies { get; init; } = new();

        [JsonPropertyName("headers")]
        public List<HarHeader> Headers { get; init; } = new();

        [JsonPropertyName("queryString")]
        public List<HarQueryParam> QueryString { get; init; } = new();

        [JsonPropertyName("postData")]
        public HarPostData? PostData { get; init; }

        /// <summary>
        /// -1 is the HAR 1.2 value for an unknown size. The request conversion leaves headersSize
        /// at -1 but always sets bodySize.
        /// </summary>
        [JsonPropertyName("headersSize")]
        public long HeadersSize { get; init; } = -1;

        [JsonPropertyName("bodySize")]
        public long BodySize { get; init; } = -1;

        [JsonPropertyName("comment")]
        public string? Comment { get; init; }
    }
}
