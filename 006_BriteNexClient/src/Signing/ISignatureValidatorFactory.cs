using BriteNex.OpenApi.Common.Enums;

namespace BriteNex.Client.Signing;

/// <summary>
/// Factory for creating signature validators based on key type
/// </summary>
public interface ISignatureValidatorFactory
{
    /// <summary>
    /// Creates a signature validator for the specified key type
    /// </summary>
    /// <param name="keyType">The type of signing key</param>
    /// <param name="cancellationToken">Optional cancellation token</param>
    /// <returns>A signature validator instance</returns>
    Task<ISignatureValidator> CreateAsync(
        SigningKeyType keyType,
        CancellationToken cancellationToken = default
    );
}
