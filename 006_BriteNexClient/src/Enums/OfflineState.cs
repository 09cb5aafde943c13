/*
 * Byte-backed states numbered 1 to 5; the default 0 has no name.
 */
namespace BriteNex.Client.Enums;

public enum OfflineState : byte
{
    Pending = 1,
    CacheInitialized = 2,
    JwksInitialized = 3,
    Offline = 4,
    Disabled = 5,
}
