/*
 * Reads and writes per-request offline settings kept in HttpRequestMessage.Options under fixed
 * keys. These cover whether the request may be served offline, which signing key type applies, and
 * an optional consumer signature that overrides the client default.
 */
using BriteNex.OpenApi.Common.Enums;
using System.Net.Http;

namespace BriteNex.Client.Extensions;

internal static class HttpRequestMessageExtensions
{
    private static readonly HttpRequestOptionsKey<bool> OfflineCapableKey = new("BriteNex.IsOfflineCapable");
    private static readonly HttpRequestOptionsKey<string> OfflineSigningKeyKey = new("BriteNex.OfflineSigningKey");
    private static readonly HttpRequestOptionsKey<string> ConsumerSignatureKey = new("BriteNex.ConsumerSignature");

    public static bool IsOfflineCapable(this HttpRequestMessage request)
    {
        // A missing key counts as false.
        return request.Options.TryGetValue(OfflineCapableKey, out var isOfflineCapable) && isOfflineCapable;
    }

    public static SigningKeyType GetOfflineSigningKey(this HttpRequestMessage request)
    {
        // Falls back to Gateway when the option is absent or does not parse; parsing ignores case.
        return request.Options.TryGetValue(OfflineSigningKeyKey, out var signingKey)
               && Enum.TryParse<SigningKeyType>(signingKey, true, out var parsedSigningKey)
            ? parsedSigningKey
            : SigningKeyType.Gateway;
    }

    public static void SetConsumerSignature(this HttpRequestMessage request, string signature)
    {
        request.Options.Set(ConsumerSignatureKey, signature);
    }

    public static string? GetEffectiveConsumerSignature(this HttpRequestMessage request, string? defaultConsumerSignature)
    {
        var overriddenSignature = request.GetOverriddenConsumerSignature();
        // An empty override is ignored, so the default is used both when no override is set and
        // when "" was set.
        return !string.IsNullOrEmpty(overriddenSignature) ? overriddenSignature : defaultConsumerSignature;
    }

    public static bool HasConsumerSignatureOverride(this HttpRequestMessage request)
    {
        return !string.IsNullOrEmpty(request.GetOverriddenConsumerSignature());
    }

    private static string? GetOverriddenConsumerSignature(this HttpRequestMessage request)
    {
        return request.Options.TryGetValue(ConsumerSignatureKey, out var signature) ? signature : null;
    }
}
