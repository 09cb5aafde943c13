/*
 * Declares a cache for one value of a reference type, known by an instance name. The cache keeps a
 * memory copy and lifetimes with dispersion values for the instance and its items, and can attach
 * storage backends.
 */
using System;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface ICacheHandler<TCachedType> where TCachedType : class
    {
        TimeSpan InstanceCacheLifetime { get; }
        TimeSpan ItemCacheLifetime { get; }
        string InstanceName { get; }
        int InstanceDispersionValue { get; }
        int ItemDispersionValue { get; }
        DateTime Expiry { get; }

        /// <summary>
        /// The flag asks the cache to load from the newly added storage as part of the add.
        /// </summary>
        Task AddStorage(ICacheStorage storage, bool hydrateFromStorage);
        bool HasMemoryCacheAvailable();
        bool IsExpired();
        bool IsValid();
        /// <summary>
        /// By default, loadIfExpired is false.
        /// </summary>
        Task HydrateMostRecentFromStorage(bool loadIfExpired = false);
        TCachedType? Retrieve();
        Task Update(TCachedType cachedValue);
        Task Purge();
    }
}
