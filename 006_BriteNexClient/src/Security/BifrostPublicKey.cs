using System;
using System.IO;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Threading;
using BriteNex.OpenApi.Common.Serialization;
using Microsoft.AspNetCore.WebUtilities;

namespace BriteNex.Client.Security;

/// <summary>
/// Provides the embedded Bifrost signing-service public key.
/// </summary>
public static class BifrostPublicKey
{
    /// <summary>
    /// Lazy initialization is thread-safe and runs once. An exception from the loader is cached, so
    /// later reads throw it again.
    /// </summary>
    private static readonly Lazy<JsonWebKey> sLazyKey = new(LoadPublicKey);
    private static readonly Lazy<string> sLazyKeyJson = new(LoadPublicKeyJson);

    /// <summary>
    /// Gets the embedded Bifrost signing-service public key.
    /// </summary>
    public static JsonWebKey PublicKey => sLazyKey.Value;

    /// <summary>
    /// Gets the cached JSON text of <see cref="PublicKey"/> exactly as read from the embedded resource.
    /// </summary>
    public static string PublicKeyJson => sLazyKeyJson.Value;

    /// <summary>
    /// Gets the key ID (kid) of the Bifrost signing-service public key.
    /// </summary>
    public static string KeyId => PublicKey.Kid;

    /// <summary>
    /// Defensively gets the key ID (kid) of the Bifrost signing-service public key.
    /// Returns <c>null</c> if the embedded resource cannot be loaded or parsed.
    /// </summary>
    public static string? TryGetKeyId()
    {
        try
        {
            // Any failure to load or parse the key is turned into null here.
            return KeyId;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Decodes a base64url-encoded string back into bytes (RFC 4648 URL-safe, unpadded).
    /// </summary>
    public static byte[] Base64UrlDecode(string base64Url)
    {
        // Empty input is rejected before decoding.
        if (string.IsNullOrEmpty(base64Url))
            throw new ArgumentException("Base64Url string cannot be null or empty.", nameof(base64Url));

        return WebEncoders.Base64UrlDecode(base64Url);
    }

    private static JsonWebKey LoadPublicKey()
    {
        var assembly = typeof(BifrostPublicKey).Assembly;
        const string resourceName = "BriteNex.Client.Keys.PublicSigningKey.json";

        using var stream = assembly.GetManifestResourceStream(resourceName)
            ?? throw new InvalidOperationException($"Embedded resource '{resourceName}' not found. The public key should be embedded during the build process.");

        // The wait blocks synchronously on async deserialization, which is acceptable because Lazy
        // runs it only once.
        return BifrostJsonSerializer.Deserialize<JsonWebKey>(stream, CancellationToken.None).GetAwaiter().GetResult()
            ?? throw new InvalidOperationException("Failed to deserialize the embedded public key. The JSON format may be invalid.");
    }

    /// <summary>
    /// The resource is read again as text so PublicKeyJson matches the embedded bytes instead of
    /// being re-serialized.
    /// </summary>
    private static string LoadPublicKeyJson()
    {
        var assembly = typeof(BifrostPublicKey).Assembly;
        const string resourceName = "BriteNex.Client.Keys.PublicSigningKey.json";

        using var stream = assembly.GetManifestResourceStream(resourceName)
            ?? throw new InvalidOperationException($"Embedded resource '{resourceName}' not found. The public key should be embedded during the build process.");
        using var reader = new StreamReader(stream);

        return reader.ReadToEnd();
    }
}

/// <summary>
/// Represents a JSON Web Key (JWK) as per RFC 7517.
/// </summary>
public class JsonWebKey
{
    /// <summary>
    /// Gets or sets the intended use of the key (e.g., "sig" for signature).
    /// </summary>
    [JsonPropertyName("use")]
    public string? Use { get; set; }

    /// <summary>
    /// Gets or sets the key type (e.g., "RSA").
    /// </summary>
    [JsonPropertyName("kty")]
    public string Kty { get; set; } = "RSA";

    /// <summary>
    /// Gets or sets the key ID.
    /// </summary>
    [JsonPropertyName("kid")]
    public string Kid { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the modulus of the public RSA key.
    /// </summary>
    [JsonPropertyName("n")]
    public string N { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the exponent of the public RSA key.
    /// </summary>
    [JsonPropertyName("e")]
    public string E { get; set; } = string.Empty;
}
