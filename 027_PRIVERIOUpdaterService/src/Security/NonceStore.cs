/*
 * Rejects replayed nonces by remembering each accepted nonce for a 60-second window. TryConsume
 * first rejects blank nonces and out-of-window timestamps. Under a single lock, it then drops
 * expired entries and records the nonce only if it was not already present.
 */
using System.Collections.Concurrent;

namespace PRIVERIO.Updater.Service.Security;

public sealed class NonceStore : INonceStore
{
    public const int ReplayWindowSeconds = 60;
    private readonly Dictionary<string, DateTimeOffset> _seen = new();
    private readonly object _lock = new();

    public bool TryConsume(string nonce, DateTimeOffset issuedAt)
    {
        if (string.IsNullOrWhiteSpace(nonce))
        {
            return false;
        }

        var now = DateTimeOffset.UtcNow;
        var cutoff = now.AddSeconds(-ReplayWindowSeconds);
        // The window applies in both directions. A nonce issued 61 s ago or 61 s in the future is
        // rejected, while one issued 30 s ahead passes.
        if (issuedAt < cutoff || issuedAt > now.AddSeconds(ReplayWindowSeconds))
        {
            return false;
        }

        lock (_lock)
        {
            // Purging before the lookup keeps the dictionary bounded to entries newer than the
            // cutoff.
            Purge(cutoff);
            if (_seen.ContainsKey(nonce))
            {
                return false;
            }

            _seen[nonce] = issuedAt;
            return true;
        }
    }

    private void Purge(DateTimeOffset cutoff)
    {
        // The keys are copied with ToList because removing entries while enumerating the
        // dictionary would throw.
        var expired = _seen.Keys.Where(k => _seen[k] < cutoff).ToList();
        foreach (var k in expired)
        {
            _seen.Remove(k);
        }
    }
}
