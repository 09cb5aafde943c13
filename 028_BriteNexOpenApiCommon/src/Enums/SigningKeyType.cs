/*
 * Signing key kinds; JsonWebKeySet and InternalApplicationVerificationKey reuse the Jwks and
 * Embedded values.
 */
namespace BriteNex.OpenApi.Common.Enums
{
    public enum SigningKeyType : byte
    {
        Jwks = 0x1,
        Embedded = 0x2,
        Gateway = 0x3,
        JsonWebKeySet = Jwks,
        InternalApplicationVerificationKey = Embedded
    }
}
