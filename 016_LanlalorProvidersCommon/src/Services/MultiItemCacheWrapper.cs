/*
 * Keeps an in-memory CacheDictionary in front of an ICacheHandler that persists it, loading it
 * once in the constructor and writing it back only on Flush. Each lookup and change takes the same
 * mutex with a fixed timeout. On a timeout or an uninitialized cache, lookups and changes return
 * false, null or an empty list rather than throwing. Mutations set _requiresFlush and bump
 * _changeVersion. Flush snapshots the dictionary under the lock, saves it outside the lock and
 * clears the flag only if no change arrived meanwhile. Purge resets both the persisted and the
 * in-memory copy.
 */
using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Services;

public class MultiItemCacheWrapper<TValue> : IMultiItemCacheWrapper<TValue> where TValue : class, ICacheDictionaryItem
{
    private readonly ICacheHandler<CacheDictionary<TValue>> _cacheHandler;
    private readonly ILogger _log;
    private readonly CloudDriveContext _driveContext;

    /// <summary>
    /// Replaced only by initialization and Purge; all reads and writes of it happen while _mutex is
    /// held.
    /// </summary>
    private CacheDictionary<TValue> _localCache;
    private bool _requiresFlush;
    /// <summary>
    /// Counts mutations so Flush can tell whether changes arrived while a snapshot was being saved.
    /// </summary>
    private long _changeVersion;
    private bool _initialized;
    private readonly ICacheMutex _mutex;

    public MultiItemCacheWrapper(ICacheHandler<CacheDictionary<TValue>> cacheHandler, CloudDriveContext driveContext, ILogger log)
    {
        _cacheHandler = cacheHandler;
        _log = log;
        _driveContext = driveContext;
        _mutex = new CacheMutex(true);
        _requiresFlush = false;
        _initialized = false;

        // EnsureInitialized is called only here, so if its mutex wait times out, _initialized
        // stays false and IsValid reports false for this instance's lifetime.
        EnsureInitialized();
    }

    public bool IsValid => _initialized;

    public bool RequiresFlush => _requiresFlush;

    private void EnsureInitialized()
    {
        if (_initialized)
        {
            return;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when initializing cache for '{0}'", nameof(EnsureInitialized), _cacheHandler.InstanceName);

            return;
        }

        try
        {
            // Double check if another thread initialized while waiting
            if (_initialized)
            {
                // Reached only if another caller finished initialization while this one waited.
                return;
            }

            // Load cache only when first accessed
            var cacheResult = _cacheHandler.Retrieve();

            if (cacheResult != null)
            {
                // The stored copy is used as is.
                _localCache = cacheResult;
            }
            else
            {
                // A null from Retrieve gives an empty dictionary with the handler's item lifetime,
                // marked for flush so the next Flush persists it.
                _localCache = new CacheDictionary<TValue>(_cacheHandler.ItemCacheLifetime);
                _requiresFlush = true;
            }
            _initialized = true;
        }
        finally
        {
            _mutex.Release();
        }
    }

    public bool TryGetItem<T>(string key, out T value) where T : TValue
    {
        value = default;

        if (!_initialized)
        {
            return false;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when getting cache item '{0}' for '{1}'", nameof(TryGetItem), key, _cacheHandler.InstanceName);

            return false;
        }

        try
        {
            var item = _localCache.TryGetValue(key, out var found);

            // The stored item must also be a T; an item of another TValue subtype returns false as
            // if it were absent.
            if (item && found is T result)
            {
                value = result;
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error retrieving cache item for {0}: {1}", nameof(TryGetItem), _cacheHandler.InstanceName, ex.Message);

            return false;
        }
        finally
        {
            _mutex.Release();
        }
    }

    public T Retrieve<T>(string key) where T : TValue
    {
        // Absent, mistyped, uninitialized and timed-out lookups all return default, so callers
        // can't tell them apart.
        TryGetItem<T>(key, out T value);

        return value;
    }

    public async Task<TValue> AddOrUpdateItem<T>(string key, T value, bool autoFlush = false) where T : TValue
    {
        if (!_initialized)
        {
            return null;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when adding/updating cache item '{0}' for '{1}'", nameof(AddOrUpdateItem), key, _cacheHandler.InstanceName);

            return null;
        }

        TValue result;

        try
        {
            // AddOrUpdate sets the passed object's Key and lifetime to the dictionary's values
            // before storing it.
            _localCache.AddOrUpdate(key, value);

            _log.Trace(_driveContext, "Added/updated cache item with key {0} for {1}", nameof(AddOrUpdateItem), key, _cacheHandler.InstanceName);

            // Mark for flush
            _requiresFlush = true;
            _changeVersion++;
            result = _localCache.GetValue(key);
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error adding/updating cache item for {0}: {1}", nameof(AddOrUpdateItem), _cacheHandler.InstanceName, ex.Message);

            return null;
        }
        finally
        {
            _mutex.Release();
        }

        // Flush takes the mutex itself, so it runs only after the release above; its bool result
        // is ignored, and the caller gets the item even if saving fails.
        if (autoFlush)
        {
            await Flush();
        }

        return result;
    }

    public async Task<bool> TryRemoveItem(string key, bool autoFlush = false)
    {
        if (!_initialized)
        {
            return false;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when removing cache item '{0}' for '{1}'", nameof(TryRemoveItem), key, _cacheHandler.InstanceName);

            return false;
        }

        var result = false;

        try
        {
            if (!_localCache.ContainsKey(key))
            {
                return false;
            }

            result = _localCache.Remove(key);

            if (result)
            {
                _log.Trace(_driveContext, "Removed cache item with key {0} for {1}", nameof(TryRemoveItem), key, _cacheHandler.InstanceName);

                // Mark for flush
                _requiresFlush = true;
                _changeVersion++;
            }
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error removing cache item for {0}: {1}", nameof(TryRemoveItem), _cacheHandler.InstanceName, ex.Message);

            return false;
        }
        finally
        {
            _mutex.Release();
        }

        // Flushes only when an item was actually removed.
        if (autoFlush & result)
        {
            await Flush();
        }

        return result;
    }

    public async Task<bool> Flush()
    {
        if (!_initialized)
        {
            return false;
        }

        CacheDictionary<TValue> cacheCopy = null;
        long flushedVersion;

        // First check if we need to flush
        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when flushing cache for '{0}'", nameof(Flush), _cacheHandler.InstanceName);

            return false;
        }

        try
        {
            if (!_requiresFlush)
            {
                // Nothing changed since the last successful flush, so this counts as success
                // without calling the handler.
                return true;
            }

            // Take a snapshot of the cache for saving
            cacheCopy = new CacheDictionary<TValue>(_cacheHandler.ItemCacheLifetime);
            // The snapshot is a new dictionary holding the same item objects, and AddOrUpdate
            // re-stamps each one with the current ItemCacheLifetime.
            foreach (var key in _localCache.Keys)
            {
                cacheCopy.AddOrUpdate(key, _localCache.GetValue(key));
            }
            flushedVersion = _changeVersion;
        }
        finally
        {
            _mutex.Release();
        }

        // Now perform the flush without holding the lock
        try
        {
            // Saving outside the lock lets other calls proceed during a slow write; a failure
            // leaves _requiresFlush set, so a later Flush writes again.
            await _cacheHandler.Update(cacheCopy);

            _log.Trace(_driveContext, "Flushed cache for {0}", nameof(Flush), _cacheHandler.InstanceName);
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error flushing cache for {0}: {1}", nameof(Flush), _cacheHandler.InstanceName, ex.Message);
            return false;
        }

        // Finally update the flush status
        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            // The data is already saved here, but the flag stays set, so the next Flush writes the
            // same content again.
            _log.Warning(_driveContext, "Timeout waiting for mutex when flushing cache for '{0}'", nameof(Flush), _cacheHandler.InstanceName);

            return false;
        }

        try
        {
            // Example: a snapshot taken at version 5 is saved while an AddOrUpdate raises the
            // version to 6; the versions differ, so _requiresFlush stays true and the newer change
            // goes out next time.
            if (_changeVersion == flushedVersion)
            {
                _requiresFlush = false;
            }
            return true;
        }
        finally
        {
            _mutex.Release();
        }
    }

    public ICollection<string> GetKeys()
    {
        if (!_initialized)
        {
            // Null only when uninitialized; a timeout or error gives an empty list instead.
            return null;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when getting keys for '{0}'", nameof(GetKeys), _cacheHandler.InstanceName);

            return new List<string>();
        }

        try
        {
            // Returns a copy of the keys so callers can enumerate them without holding the mutex.
            return _localCache?.Keys.ToList() ?? new List<string>();
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error getting cache keys for {0}: {1}", nameof(GetKeys), _cacheHandler.InstanceName, ex.Message);

            return new List<string>();
        }
        finally
        {
            _mutex.Release();
        }
    }

    public bool HasKeys()
    {
        if (!_initialized)
        {
            return false;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when the result for haskeys for '{0}'", nameof(HasKeys), _cacheHandler.InstanceName);

            return false;
        }

        try
        {
            return _localCache?.Keys.Any() ?? false;
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error checking if the cache has keys for {0}: {1}", nameof(HasKeys), _cacheHandler.InstanceName, ex.Message);

            return false;
        }
        finally
        {
            _mutex.Release();
        }
    }

    public bool ContainsKey(string key)
    {
        if (!_initialized)
        {
            return false;
        }

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when the result for contains key '{0}' for '{1}'", nameof(ContainsKey), key, _cacheHandler.InstanceName);

            return false;
        }

        try
        {
            return _localCache?.ContainsKey(key) ?? false;
        }
        catch (Exception ex)
        {
            _log.Warning(_driveContext, "Error checking cache key for {0}: {1}", nameof(ContainsKey), _cacheHandler.InstanceName, ex.Message);

            return false;
        }
        finally
        {
            _mutex.Release();
        }
    }

    public async Task Purge()
    {
        // Unlike the other methods, Purge takes the mutex before checking _initialized and holds
        // it while the handler purge is awaited, so other calls wait or time out meanwhile.
        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Timeout waiting for mutex when initializing cache for '{0}'", nameof(Purge), _cacheHandler.InstanceName);

            return;
        }

        try
        {
            if (!_initialized)
            {
                return;
            }

            await _cacheHandler.Purge();

            // An exception from the handler purge skips this reset. Otherwise the in-memory copy
            // becomes empty and is not marked for flush, since the persisted copy was just purged
            // as well.
            _localCache = new CacheDictionary<TValue>(_cacheHandler.ItemCacheLifetime);
            _requiresFlush = false;
        }
        finally
        {
            _mutex.Release();
        }
    }
}
