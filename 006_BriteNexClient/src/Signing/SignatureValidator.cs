/*
 * Checks whether a cached response carries an RSA signature made by one of a fixed list of public
 * keys. ValidateSignature rejects empty content or signature and an empty key list, then rebuilds
 * the signed payload as a JSON envelope from the response fields and accepts it if any key
 * verifies. Each key is tried on its own, so a malformed key or a bad signature only makes that
 * key return false and is logged rather than thrown.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using BriteNex.Client.Caching;
using BriteNex.Client.Security;
using BriteNex.OpenApi.Common.Serialization;

namespace BriteNex.Client.Signing;

internal class SignatureValidator : ISignatureValidator
{
    private readonly List<JsonWebKey> _keys;
    private readonly IBifrostClientLogger _logger;


    public SignatureValidator(List<JsonWebKey> keys, IBifrostClientLogger logger)
    {
        _keys = keys;
        _logger = logger;
    }

    public bool ValidateSignature(CachedResponse cachedResponse)
    {
        // Missing content or signature fails at once, without logging.
        if (string.IsNullOrEmpty(cachedResponse.Content) || string.IsNullOrEmpty(cachedResponse.Signature))
        {
            return false;
        }

        if (_keys.Count == 0)
        {
            _logger.LogWarning("No keys found for validation");
            return false;
        }

        var signingEnvelope = BuildSigningEnvelope(cachedResponse);

        // Any stops at the first key that verifies. With keys A and B and a signature made by B, A
        // returns false and B returns true.
        return _keys.Any(key => ValidateWithKey(signingEnvelope, cachedResponse.Signature, key));
    }

    private static string BuildSigningEnvelope(CachedResponse cachedResponse)
    {
        // SpecifyKind only relabels the stored value as UTC and does not convert it, so the Unix
        // seconds must match what the signer used. When ExpiresAt is absent, issuedAt takes its
        // place.
        var issuedAt = new DateTimeOffset(DateTime.SpecifyKind(cachedResponse.IssuedAt, DateTimeKind.Utc));
        var expiresAt = cachedResponse.ExpiresAt.HasValue
            ? new DateTimeOffset(DateTime.SpecifyKind(cachedResponse.ExpiresAt.Value, DateTimeKind.Utc))
            : issuedAt;

        // The property names, their order and the empty-string default for consumerSignature form
        // the exact text that is verified. Changing any of them makes every existing signature
        // fail.
        return BifrostJsonSerializer.Serialize(new
        {
            consumerSignature = cachedResponse.ConsumerSignature ?? string.Empty,
            issuedAt = issuedAt.ToUnixTimeSeconds(),
            expiresAt = expiresAt.ToUnixTimeSeconds(),
            statusCode = cachedResponse.StatusCode,
            content = cachedResponse.Content
        });
    }

    private bool ValidateWithKey(string content, string signature, JsonWebKey key)
    {
        if (string.IsNullOrEmpty(key.N) || string.IsNullOrEmpty(key.E))
        {
            _logger.LogWarning("Invalid signature validation key");
            return false;
        }

        try
        {
            using var rsa = RSA.Create();
            // The modulus and exponent are base64url-encoded in the key, while the signature is
            // standard base64. Any decode error ends up in the catch below.
            rsa.ImportParameters(new RSAParameters
            {
                Modulus = WebEncoders.Base64UrlDecode(key.N),
                Exponent = WebEncoders.Base64UrlDecode(key.E),
            });

            var contentBytes = Encoding.UTF8.GetBytes(content);
            var signatureBytes = Convert.FromBase64String(signature);

            // Verifies RSA PKCS#1 v1.5 over the SHA-256 hash of the UTF-8 envelope.
            return rsa.VerifyData(contentBytes, signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
        catch (Exception ex)
        {
            _logger.LogError($"Exception validating signature {ex}");
            return false;
        }
    }
}
