/*
 * Declares a named backing store for cache data. Initialise takes a mutex. Hydrate returns a
 * stored envelope or null. Update writes a value together with a settings hash and an expiry.
 */
using System;
using System.Threading.Tasks;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface ICacheStorage
    {
        string InstanceName { get; }
        string CacheType { get; }
        bool IsInitialised { get; }

        Task Initialise(ICacheMutex mutex);
        Task<CacheStorageEnvelope?> Hydrate();
        Task Update(object cachedValue, string settingsHash, DateTime expiry);
        Task Purge();
    }
}
