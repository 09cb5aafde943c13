/*
 * Builds a HAR response record by buffering the whole response body and recording its headers,
 * size and text. The buffered bytes are then put back on the response so the caller can still read
 * the body.
 */
using System.Net.Http.Headers;
using System.Text;
using BriteNex.Client.Har.Models;

namespace BriteNex.Client.Har.Extensions
{
    internal static class HttpResponseMessageHarExtensions
    {
        public static async Task<HarResponse> ToHarResponseAsync(this HttpResponseMessage response, CancellationToken cancellationToken = default)
        {
            var headers = response.Headers.ToHarHeaders();
            headers.AddRange(response.Content.Headers.ToHarHeaders());

            var mimeType = response.Content.Headers.ContentType?.ToString() ?? string.Empty;

            var contentBytes = await response.Content.ReadAsByteArrayAsync(cancellationToken);

            // The content is replaced by a ByteArrayContent over the captured bytes, so later
            // reads come from that array. Only Content-Type is copied onto the new content.
            response.Content = new ByteArrayContent(contentBytes);

            if (!string.IsNullOrEmpty(mimeType))
                response.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(mimeType);

            // Size and BodySize are both the raw byte count. Text is decoded as UTF-8 whatever
            // charset is declared.
            return new HarResponse
            {
                Status = (int)response.StatusCode,
                StatusText = response.ReasonPhrase ?? string.Empty,
                Headers = headers,
                Content = new HarContent
                {
                    Size = contentBytes.Length,
                    MimeType = mimeType,
                    Text = Encoding.UTF8.GetString(contentBytes)
                },
                BodySize = contentBytes.Length
            };
        }
    }
}
