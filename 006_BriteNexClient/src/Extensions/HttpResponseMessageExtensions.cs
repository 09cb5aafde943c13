/*
 * Reads response headers and turns a signed response into a CachedResponse for offline use.
 */
using BriteNex.Client.Caching;

namespace BriteNex.Client.Extensions;

public static class HttpResponseMessageExtensions
{
    public static string? GetHeaderValue(this HttpResponseMessage response, string headerName)
    {
        // Only the first value of a repeated header is returned, and null when the header is
        // absent.
        return response.Headers.TryGetValues(headerName, out var values) ? values.FirstOrDefault() : null;
    }

    internal static async Task<CachedResponse?> ToCachedResponseAsync(this HttpResponseMessage response, string? fallbackConsumerSignature = null, CancellationToken cancellationToken = default)
    {
        var signature = response.GetHeaderValue("X-Bifrost-Signature");
        var issuedAt = response.GetHeaderValue("X-Issued-At");
        var expiresAt = response.GetHeaderValue("X-Expires-At");

        // The response yields null unless the signature, issue and expiry headers are all present
        // and both times parse.
        if (string.IsNullOrEmpty(signature) || 
            string.IsNullOrEmpty(issuedAt) || 
            string.IsNullOrEmpty(expiresAt) ||
            !DateTimeOffset.TryParse(issuedAt, out var issuedAtOffset) ||
            !DateTimeOffset.TryParse(expiresAt, out var expiresAtOffset))
        {
            return null;
        }

        // The body is read only after the headers pass, so rejected responses are left unread.
        var content = await response.Content.ReadAsStringAsync(cancellationToken);

        // Times are stored as UTC, matching the UTC comparison in IsExpired. The response's own
        // consumer signature header takes precedence over the fallback.
        return new CachedResponse
        {
            StatusCode = (int)response.StatusCode,
            Content = content,
            Signature = signature,
            ConsumerSignature = response.GetHeaderValue("X-Consumer-Signature") ?? fallbackConsumerSignature,
            IssuedAt = issuedAtOffset.UtcDateTime,
            ExpiresAt = expiresAtOffset.UtcDateTime
        };
    }
}
