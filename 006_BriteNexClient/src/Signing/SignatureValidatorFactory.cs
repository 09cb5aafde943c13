/*
 * Builds a signature validator for the requested key type. The embedded type wraps a single
 * built-in public key. The key set type loads a cached key set, verifies that cached response with
 * the embedded validator, and only then builds a validator from its keys. Every failure is logged
 * and returns null instead of throwing.
 */
using BriteNex.Client.Security;
using BriteNex.Client.Services;
using BriteNex.OpenApi.Common.Enums;

namespace BriteNex.Client.Signing;

internal class SignatureValidatorFactory : ISignatureValidatorFactory
{
    private readonly IOfflineCacheService _cacheService;
    private readonly IBifrostClientLogger _logger;
    
    public SignatureValidatorFactory(IOfflineCacheService cacheService, IBifrostClientLogger logger)
    {
        _cacheService = cacheService;
        _logger = logger;
    }

    public async Task<ISignatureValidator?> CreateAsync(SigningKeyType keyType, CancellationToken cancellationToken = default)
    {
        // Unknown key types give null, so callers must handle a missing validator.
        return keyType switch
        {
            SigningKeyType.JsonWebKeySet => await CreateJwksValidatorAsync(cancellationToken),
            SigningKeyType.InternalApplicationVerificationKey => CreateEmbeddedValidator(),
            _ => null
        };
    }

    private ISignatureValidator? CreateEmbeddedValidator()
    {
        try
        {
            // Any exception while building the list from the built-in key is logged and turned
            // into null.
            return new SignatureValidator(keys : [
                BifrostPublicKey.PublicKey
            ], 
            logger: _logger);
        }
        catch (Exception e)
        {
            _logger.LogError($"Exception creating embedded signature validator {e}");
            return null;
        }
    }

    private async Task<ISignatureValidator?> CreateJwksValidatorAsync(CancellationToken cancellationToken)
    {
        var cachedResponse = await _cacheService.LoadJsonWebKeySetAsync(cancellationToken);

        if (cachedResponse?.Content == null || cachedResponse.Signature == null)
        {
            _logger.LogWarning("Couldn't load cached jwks response");
            return null;
        }

        var validator = CreateEmbeddedValidator();
        
        // The cached key set is used only if its own signature verifies against the built-in key.
        // This check runs before GetKeys, so keys from an unverified response never reach a
        // validator.
        if (validator == null || !validator.ValidateSignature(cachedResponse))
        {
            _logger.LogWarning("Couldn't create embedded signature validator");
            return null;
        }
        
        var keys = cachedResponse.GetKeys();

        // An empty key list would make every later validation return false, so it is rejected
        // here.
        if (keys == null || keys.Count == 0)
        {
            _logger.LogWarning("Couldn't get jwks keys from cache");
            return null;
        }

        return new SignatureValidator(keys, _logger);
    }
}
