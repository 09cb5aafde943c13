using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Types;
using System.Collections.Concurrent;

namespace Lanlalor.Providers.Common.Services;

/// <summary>
/// Process-wide registry of cache wrappers keyed by instance name, so every caller using one name
/// shares one wrapper and its mutex.
/// </summary>
public static class MultiCacheHandlerWrapperFactory
{
    // Class-level shared storage
    private static readonly LazyConcurrentDictionary<string, object> _cacheInstances = new();

    public static IMultiItemCacheWrapper<TValue> GetOrCreateSharedCache<TValue>(
        string instanceName,
        Func<ICacheHandler<CacheDictionary<TValue>>> cacheHandlerCtor,
        CloudDriveContext driveContext,
        ILogger log)
        where TValue : class, ICacheDictionaryItem
    {
        // The first caller's handler, context and logger win; later calls with that name ignore
        // their own. Asking for an existing name with another TValue throws InvalidCastException.
        return (IMultiItemCacheWrapper<TValue>)_cacheInstances.GetOrAdd(
            instanceName,
            _ => new MultiItemCacheWrapper<TValue>(cacheHandlerCtor(), driveContext, log)
        );
    }

    public static void ClearAllCaches()
    {
        // Only drops the registrations; wrappers already handed out keep working and are not
        // flushed.
        _cacheInstances.Clear();
    }

    private class LazyConcurrentDictionary<TKey, TValue>
    {
        private readonly ConcurrentDictionary<TKey, Lazy<TValue>> concurrentDictionary;

        public LazyConcurrentDictionary()
        {
            this.concurrentDictionary = new ConcurrentDictionary<TKey, Lazy<TValue>>();
        }

        public TValue GetOrAdd(TKey key, Func<TKey, TValue> valueFactory)
        {
            var lazy = this.concurrentDictionary.GetOrAdd(key, k =>
            {
                // Racing GetOrAdd calls may each build a Lazy, but only the stored one is
                // evaluated, so the factory runs at most once per key unless it throws; a
                // failed entry is dropped so a later call can try again.
                return new Lazy<TValue>(() => valueFactory(k), LazyThreadSafetyMode.ExecutionAndPublication);
            });
            try
            {
                return lazy.Value;
            }
            catch
            {
                this.concurrentDictionary.TryRemove(new KeyValuePair<TKey, Lazy<TValue>>(key, lazy));
                throw;
            }
        }

        public void Clear()
        {
            concurrentDictionary.Clear();
        }
    }
}
