/*
 * Holds a captured HTTP response together with its signature and validity window. It reports
 * expiry against the current UTC clock and can read the body as a JSON Web Key Set to recover its
 * keys.
 */
using System.Text.Json.Serialization;
using BriteNex.Client.Security;
using BriteNex.OpenApi.Common.Serialization;

namespace BriteNex.Client.Caching;

public class CachedResponse
{
    public int StatusCode { get; init; }
    public string? Content { get; init; }

    public string? Signature { get; init; }

    public DateTime IssuedAt { get; init; }
    public DateTime? ExpiresAt { get; init; }
    public string? ConsumerSignature { get; init; }

    public bool IsExpired()
    {
        if (!ExpiresAt.HasValue) return false;
        return DateTime.UtcNow > ExpiresAt.Value;
    }

    /// <summary>
    /// Yields null when there is no content, when the body fails to deserialize, or when the set
    /// carries no keys array.
    /// </summary>
    public List<JsonWebKey>? GetKeys()
    {
        if (string.IsNullOrEmpty(Content)) return null;
        try
        {
            var jwks = BifrostJsonSerializer.Deserialize<JsonWebKeySet>(Content);
            return jwks?.Keys;
        }
        catch
        {
            return null;
        }
    }

    private class JsonWebKeySet
    {
        public List<JsonWebKey>? Keys { get; init; }
    }
}
