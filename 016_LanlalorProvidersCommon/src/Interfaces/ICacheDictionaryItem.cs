/*
 * Declares a keyed cache entry with expiry. SetLifetime is internal to this assembly.
 */
using System;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface ICacheDictionaryItem
    {
        string Key { get; set; }
        bool IsExpired { get; }
        DateTime ExpiresAt { get; }

        internal void SetLifetime(TimeSpan lifetime);
    }
}
