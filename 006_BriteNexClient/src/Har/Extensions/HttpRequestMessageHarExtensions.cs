/*
 * Converts an outgoing HttpRequestMessage into a HAR request record. The request URI is first
 * resolved against an optional base address. Headers and query parameters are then captured, and
 * for content that is not multipart, so are the content headers and the body text. The header
 * conversion leaves out authorization headers.
 */
using BriteNex.Client.Har.Models;

namespace BriteNex.Client.Har.Extensions
{
    using System = global::System;
    internal static class HttpRequestMessageHarExtensions
    {
        public static async Task<HarRequest> ToHarRequestAsync(this HttpRequestMessage request, Uri? baseAddress, CancellationToken cancellationToken = default)
        {
            var headers = request.Headers.ToHarHeaders();

            var resolvedUri = ResolveUri(request.RequestUri, baseAddress);

            // Requests with no content or with multipart content get no postData and a body size
            // of 0, and their content headers are not recorded.
            if (request.Content is not null and not MultipartFormDataContent)
            {
                headers.AddRange(request.Content.Headers.ToHarHeaders());

                // The body size recorded below is the UTF-8 byte count of this decoded string, not
                // the length of the raw content.
                var body = await request.Content.ReadAsStringAsync(cancellationToken);

                return new HarRequest
                {
                    Method = request.Method.Method,
                    Url = resolvedUri.ToString(),
                    Headers = headers,
                    QueryString = resolvedUri.ToHarQueryParams(),
                    PostData = new HarPostData
                    {
                        MimeType = request.Content.Headers.ContentType?.ToString() ?? string.Empty,
                        Text = body
                    },
                    BodySize = System.Text.Encoding.UTF8.GetByteCount(body)
                };
            }

            return new HarRequest
            {
                Method = request.Method.Method,
                Url = resolvedUri.ToString(),
                Headers = headers,
                QueryString = resolvedUri.ToHarQueryParams(),
                BodySize = 0
            };
        }

        /// <summary>
        /// An absolute request URI is used as it is, and a relative one is combined with the base.
        /// Failing both, the base is returned, then the relative request URI, then an empty
        /// relative URI. A relative result gives no query parameters.
        /// </summary>
        private static Uri ResolveUri(Uri? requestUri, Uri? baseAddress)
        {
            if (requestUri is { IsAbsoluteUri: true })
                return requestUri;

            if (requestUri is not null && baseAddress is not null)
                return new Uri(baseAddress, requestUri);

            return baseAddress ?? requestUri ?? new Uri(string.Empty, UriKind.Relative);
        }
    }
}
