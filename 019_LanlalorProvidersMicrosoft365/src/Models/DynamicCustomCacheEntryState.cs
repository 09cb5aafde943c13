/*
 * Outcome states for a custom cache entry; Unknown is zero, so it is the default.
 */
namespace Lanlalor.Providers.Microsoft365.Models;

public enum DynamicCustomCacheEntryState
{
  Unknown,
  Success,
  TransientError,
  PermanentError
}
