using System.Linq;

namespace BriteNex.Client.Caching;

/// <summary>
/// Information about a cache invalidation key ID mismatch (hint keyId differs from actual item keyId).
/// </summary>
public record KeyIdMismatchInfo(
    string? HintKeyId,
    string? UsedKeyId,
    string Source);
