using BriteNex.Client.Caching;

namespace BriteNex.Client.Signing;

/// <summary>
/// Service for validating digital signatures of API responses
/// </summary>
public interface ISignatureValidator
{
    /// <summary>
    /// Validates the signature of a cached response
    /// </summary>
    /// <param name="cachedResponse">The cached response containing signature information</param>
    /// <returns>True if the signature is valid, false otherwise</returns>
    bool ValidateSignature(CachedResponse cachedResponse);
}
