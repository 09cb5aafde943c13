/*
 * Keeps one in-memory value of TCachedType with an expiry and mirrors it into any number of
 * ICacheStorage backends registered through AddStorage. Update writes memory first and then every
 * storage, Purge clears memory and then every storage, and HydrateMostRecentFromStorage reads
 * every storage, drops entries whose settings hash or cache version differs, takes the most
 * recently updated one, deserializes it from JSON and copies it back to storages of other cache
 * types. These three share one mutex and give up with a warning when it cannot be taken in time.
 * IsValid, Update and Purge do nothing when the settings' ProviderCacheTypes is None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Models;
using PRIVERIO.Client.Common.Enums;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Common.Services;

/// <inheritdoc />
public class CacheHandler<TCachedType> : ICacheHandler<TCachedType> where TCachedType : class
{
    /// <summary>
    /// Configured instance seconds plus the instance dispersion. For example, 300 configured
    /// seconds and a dispersion of 20 give 320 seconds. Used both for the expiry set by Update and
    /// as the staleness tolerance when hydrating.
    /// </summary>
    private readonly TimeSpan _cacheInstanceLifetime;
    
    /// <summary>
    /// Passed to the CacheDictionary constructor when a dictionary is rebuilt from storage.
    /// </summary>
    private readonly TimeSpan _cacheItemLifetime;

    /// <summary>
    /// Used only as an absolute value, to set the short expiry after a forced load of expired data.
    /// </summary>
    private readonly int _cacheShortDispersionValue;
    private readonly int _cacheInstanceDispersionValue;
    private readonly int _cacheItemDispersionValue;

    private readonly ILogger _log;
    private readonly List<ICacheStorage> _storages = [];
    private readonly CloudDriveContext _driveContext;

    /// <summary>
    /// Null means no value is held. Update and hydration set it, and Purge clears it.
    /// </summary>
    private TCachedType? _cacheValue;
    private DriveSettingsCacheProperties _cacheSettings;
    private DateTime _expiry;
    /// <summary>
    /// Starts true, so a new handler reports expired until Update or an accepted hydration clears
    /// it.
    /// </summary>
    private bool _isExpired = true;
    /// <summary>
    /// Kept after hydration so CheckExpiry can use its Expiry as a second chance once the in-memory
    /// expiry has passed.
    /// </summary>
    private CacheStorageEnvelope? _mostRecentStorageItem;
    private string _instanceName;
    /// <summary>
    /// Guards Update, Purge and hydration. Each storage gets its own separate CacheMutex, built
    /// with false in AddStorage.
    /// </summary>
    private readonly ICacheMutex _mutex;

    public CacheHandler(
        CloudDriveContext driveContext,
        ILogger log,
        DriveSettingsCacheProperties cacheSettings,
        string instanceName)
    {
        _log = log;
        _cacheSettings = cacheSettings;
        _driveContext = driveContext;
        _instanceName = instanceName;

        // Computed from the instance lifetime, not the item lifetime, and used only by the
        // forced-load path in hydration.
        _cacheShortDispersionValue = CacheHelper.CalculateShortDispersionValue(_cacheSettings.CacheInstanceLifetimeInSeconds);
        _cacheInstanceDispersionValue = CacheHelper.CalculateCacheDispersionValue(_cacheSettings.CacheInstanceLifetimeInSeconds);
        _cacheItemDispersionValue = CacheHelper.CalculateCacheDispersionValue(_cacheSettings.CacheItemLifetimeInSeconds);

        log.Debug(driveContext, "Cache storage dispersion for endpoint rootUrl {0} value in seconds is {1} for {2}",
            ".ctor", driveContext.RootUrl, _cacheInstanceDispersionValue, instanceName);

        _cacheInstanceLifetime = TimeSpan.FromSeconds(
            _cacheSettings.CacheInstanceLifetimeInSeconds + _cacheInstanceDispersionValue);
        _cacheItemLifetime = TimeSpan.FromSeconds(
            _cacheSettings.CacheItemLifetimeInSeconds + _cacheItemDispersionValue);

        _mutex = new CacheMutex(true);
    }

    public TimeSpan InstanceCacheLifetime => _cacheInstanceLifetime;

    public TimeSpan ItemCacheLifetime => _cacheItemLifetime;

    public int InstanceDispersionValue => _cacheInstanceDispersionValue;

    public int ItemDispersionValue => _cacheItemDispersionValue;

    public string InstanceName => _instanceName;

    public DateTime Expiry => _expiry;

    /// <summary>
    /// A storage already in the list is ignored, so it is not initialised twice. A new one is
    /// initialised before being added, so a following hydrate also reads it. Hydrating passes
    /// loadIfExpired as true, so stale stored data still reaches memory.
    /// </summary>
    public async Task AddStorage(ICacheStorage storage, bool hydrateFromStorage)
    {
        if (!_storages.Contains(storage))
        {
            await storage.Initialise(new CacheMutex(false));
            
            _storages.Add(storage);
            
            if (hydrateFromStorage)
            {
                _log.Debug(_driveContext, "Provider file '{0}' hydrating on load for {1} with storage type {2}",
                    nameof(AddStorage), storage.InstanceName, _instanceName, storage.CacheType);
                await HydrateMostRecentFromStorage(true);
            }
        }
    }

    /// <summary>
    /// Says only that a value is held, not that it is still fresh.
    /// </summary>
    public bool HasMemoryCacheAvailable()
    {
        return _cacheValue != null;
    }

    public bool IsExpired()
    {
        return _isExpired;
    }

    /// <summary>
    /// First returns false when caching is off or no value is held. Otherwise it recomputes the
    /// expiry flag through CheckExpiry, which can flip it either way, before answering.
    /// </summary>
    public bool IsValid()
    {
        if (!ShouldProcess()) return false;

        // If we don't have a value, no
        if (_cacheValue == null) return false;
        
        // Check expiry in case anything writes to the cache outside of the Update path
        CheckExpiry();
        
        // Otherwise depend on expiry state
        return !_isExpired &&  HasMemoryCacheAvailable();
    }

    /// <summary>
    /// When loadIfExpired is false, expired stored data is left out of memory. When it is true, the
    /// data is loaded anyway and given a short expiry.
    /// </summary>
    public async Task HydrateMostRecentFromStorage(bool loadIfExpired = false)
    {
        // On timeout nothing is read, and the in-memory value, expiry and flag stay as they were.
        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Unable to acquire mutex for cache update for {0} after {1} seconds",
                nameof(HydrateMostRecentFromStorage), _instanceName, ProviderConstants.CacheMutexTimeoutInSeconds);
            return;
        }

        // The early return for empty storages is inside this try, so the finally block still
        // releases the mutex.
        try
        {
            // Local variables
            var storageItems = new List<CacheStorageEnvelope?>();
            
            // Gather data from all storage
            foreach (var storage in _storages)
            {
                var storageData = await storage.Hydrate();
                // A storage holding nothing returns null and is skipped, not treated as an error.
                if (storageData is null)
                {
                    _log.Info(_driveContext,
                        "Cache storage '{0}' returned null so ignoring cached values from '{1}' for {2}",
                        nameof(HydrateMostRecentFromStorage), storage.CacheType, storage.InstanceName, _instanceName);
                    continue;
                }

                // A different hash means the data was written under other cache settings, so it is
                // not used.
                if (storageData?.SettingsHash != _cacheSettings.SettingsHash)
                {
                    _log.Info(_driveContext,
                        "Cache storage '{0}' settings hash for '{1}' from {2} has been modified so ignoring cached values",
                        nameof(HydrateMostRecentFromStorage), storage.CacheType, storage.InstanceName, _instanceName);
                    continue;
                }
                
                if (storageData?.CacheVersion != ProviderConstants.CacheVersion)
                {
                    _log.Warning(_driveContext,
                        "Cache storage '{0}' cache version for '{1} from {2} has been modified so ignoring cached values",
                        nameof(HydrateMostRecentFromStorage), storage.CacheType, storage.InstanceName, _instanceName);
                    continue;
                }

                storageItems.Add(storageData);
            }
            
            // With no usable entry, the current value, expiry and last envelope are all kept
            // unchanged.
            if (storageItems.Count == 0)
            {
                _log.Debug(_driveContext, "All cache storages are empty for '{0}'", nameof(HydrateMostRecentFromStorage),
                    _instanceName);
                return;
            }

            // We may have data from several storages so take the most recent
            _mostRecentStorageItem = storageItems.OrderByDescending(x => x.LastUpdated).FirstOrDefault();

            if (_mostRecentStorageItem?.Expiry != null)
            {
                // If we have an environmental problem where the clocks are deemed different then
                // we can accept that the cached data may be ok if it is within the expiration time
                // and we have managed to make sure it is aligned. The InstanceCacheLifetime contains
                // a dispersion value that takes account of clock synchronicity so let's add it to the
                // general expiration.
                if ((DateTime.UtcNow - _mostRecentStorageItem.Expiry).TotalSeconds >
                    InstanceCacheLifetime.TotalSeconds)
                {
                    _log.Debug(_driveContext,
                        "Cache has expired on {0} for {1} as TTL is '{2}' seconds and expiry time is '{3}'",
                        nameof(HydrateMostRecentFromStorage), _mostRecentStorageItem.CacheType, _instanceName,
                        InstanceCacheLifetime.TotalSeconds, _mostRecentStorageItem.Expiry);
                    _isExpired = true;
                }
                else
                {
                    _expiry = _mostRecentStorageItem.Expiry;
                    _isExpired = false;
                }
            }
            
            // Deserializes when the entry is fresh or when the caller forces the load.
            if (!_isExpired || loadIfExpired)
            {
                // Do a full hydration of the object from cache data
                var serializationSettings = new JsonSerializerSettings
                { 
                    TypeNameHandling = TypeNameHandling.None,
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                };
                
                // Check if this is our CacheDictionary type
                if (typeof(TCachedType).IsGenericType && 
                    typeof(TCachedType).GetGenericTypeDefinition() == typeof(CacheDictionary<>))
                {
                    _log.Debug(_driveContext, "Deserializing CacheDictionary data: {0}", nameof(HydrateMostRecentFromStorage),
                        _mostRecentStorageItem.CacheDataString);

                    // Get the item type from CacheDictionary<ItemType>
                    var itemType = typeof(TCachedType).GetGenericArguments()[0];
                    
                    // Deserialize as an array of individual items
                    if (JsonConvert.DeserializeObject(_mostRecentStorageItem.CacheDataString,
                            itemType.MakeArrayType(), serializationSettings) is Array items)
                    {
                        // Create new CacheDictionary and populate it
                        _cacheValue = (TCachedType)Activator.CreateInstance(typeof(TCachedType), ItemCacheLifetime)!;
                        
                        // Use reflection to call AddOrUpdate for each item
                        var addMethod = typeof(CacheDictionary<>).MakeGenericType(itemType)
                            .GetMethod("AddOrUpdate");
                        
                        foreach (var item in items)
                        {
                            // Get the Key property from the item (assuming ICacheDictionaryItem interface)
                            var key = (item as ICacheDictionaryItem)?.Key;
                            // Items that are not ICacheDictionaryItem, or that have an empty key,
                            // are dropped. With three items and one empty key, the dictionary
                            // holds two, while the log below still reports three.
                            if (!string.IsNullOrEmpty(key))
                            {
                                addMethod!.Invoke(_cacheValue, new[] { key, item });
                            }
                        }
                        
                        _log.Debug(_driveContext, "Successfully created CacheDictionary with {0} items", 
                            nameof(HydrateMostRecentFromStorage), items.Length);
                    }
                    else
                    {
                        // When the JSON does not give an array, for example the text null, the
                        // in-memory value is left as it was.
                        _log.Warning(_driveContext, "No items found in cache data", nameof(HydrateMostRecentFromStorage));
                    }
                }
                else
                {
                    // Standard deserialization for other types
                    _cacheValue = JsonConvert.DeserializeObject<TCachedType>(_mostRecentStorageItem.CacheDataString, serializationSettings);
                }
                
                _log.Trace(_driveContext, "Loaded cached values into memory from '{0}' for {1}, Expiry={2}",
                    nameof(HydrateMostRecentFromStorage), _mostRecentStorageItem.CacheType, _instanceName,
                    _mostRecentStorageItem.Expiry);

                // Update all other caches to the most recent persisted state
                foreach (var storage in _storages)
                {
                    // The source storage is skipped, along with any other storage of the same
                    // CacheType. A failure on one storage is logged, and the loop moves on to the
                    // rest.
                    if (storage.CacheType == _mostRecentStorageItem.CacheType) continue;

                    try
                    {
                        // Runs before the forced-load expiry below is set. In the forced expired
                        // case, storages therefore receive the expiry held before this call.
                        await storage.Update(_cacheValue, _cacheSettings.SettingsHash, _expiry);
                        _log.Debug(_driveContext,
                            "Updating cache storage '{0}' with the most recent item from '{1}' for {2}",
                            nameof(HydrateMostRecentFromStorage), storage.CacheType, _mostRecentStorageItem.CacheType,
                            _instanceName);
                    }
                    catch (Exception e)
                    {
                        _log.Warning(_driveContext, "Unable to update an out of date cache for '{0}' with exception: '{1}'",
                            nameof(HydrateMostRecentFromStorage), storage.CacheType, e.Message);
                    }
                }
            }

            // Gives forcibly loaded stale data a short life in memory, so it is not kept as if
            // fresh.
            if (_isExpired && loadIfExpired)
            {
                // In the forced load when we want to get the cached data, there's no point keeeping it in memory
                // so set the expiry to some time in the future. Use our dispersed value. 
                var expiry = TimeSpan.FromSeconds(Math.Abs(_cacheShortDispersionValue));
                _expiry = CacheHelper.GenerateExpiry(expiry);
                _log.Debug(_driveContext,
                    "Setting the cache expiry lifetime on load to {0} for {1} even though it is expired which is in {2} seconds time",
                    nameof(HydrateMostRecentFromStorage), _expiry.ToString(), _instanceName, expiry.TotalSeconds);
            }
        }
        finally
        {
            // Releases the mutex on every path, including exceptions from storages or
            // deserialization.
            _mutex.Release();
        }
    }
    
    /// <summary>
    /// Returns the held value without checking expiry or whether caching is on. Call IsValid first
    /// to know whether it is fresh.
    /// </summary>
    public TCachedType? Retrieve() => _cacheValue;

    /// <summary>
    /// Memory is set before any storage is written. If a storage throws, the exception propagates
    /// and later storages are not written, but the mutex is still released.
    /// </summary>
    public async Task Update(TCachedType cachedValue)
    {
        if (!ShouldProcess()) return;

        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Unable to acquire mutex for cache update for {0} after {1} seconds",
                nameof(Update), _instanceName, ProviderConstants.CacheMutexTimeoutInSeconds);
            return;
        }

        try
        {
            // Update cache value in memory
            _cacheValue = cachedValue;
            _expiry = CacheHelper.GenerateExpiry(_cacheInstanceLifetime);
            _isExpired = false;

            // Asynchronously update all storages
            foreach (var storage in _storages)
            {
                await storage.Update(cachedValue, _cacheSettings.SettingsHash, _expiry);
            }
        }
        finally
        {
            _mutex.Release();
        }
    }
    
    /// <summary>
    /// Clears memory before the storages, so a storage failure still leaves the in-memory value
    /// cleared.
    /// </summary>
    public async Task Purge()
    {
        if (!ShouldProcess()) return;
     
        if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
        {
            _log.Warning(_driveContext, "Unable to acquire mutex for cache purge for {0} after {1} seconds",
                nameof(Purge), _instanceName, ProviderConstants.CacheMutexTimeoutInSeconds);
            return;
        }
        
        try
        {
            _cacheValue = default;
            // default is DateTime.MinValue, so the first test in CheckExpiry can no longer pass.
            _expiry = default;
            _isExpired = true;
            
            foreach (var storage in _storages)
            {
                await storage.Purge();
            }
        }
        finally
        {
            _mutex.Release();
        }
    }

    #region Private functions

    /// <summary>
    /// The value is fresh while the in-memory expiry has not passed. After that, it stays fresh
    /// only while the last hydrated envelope's expiry has not passed, and it is expired when there
    /// is no such envelope.
    /// </summary>
    private void CheckExpiry()
    {
        if (DateTime.UtcNow <= _expiry)
        {
            _isExpired = false;
            return;
        }

        if (_mostRecentStorageItem is null || DateTime.UtcNow > _mostRecentStorageItem.Expiry)
        {
            _log.Debug(_driveContext, "Cache has expired for {0} as expiry time is '{1}'",
                nameof(CheckExpiry), _instanceName, _expiry);
            _isExpired = true;
            return;
        }
        
        _isExpired = false;
    }

    /// <summary>
    /// The only switch that turns off IsValid, Update and Purge.
    /// </summary>
    private bool ShouldProcess()
    {
        return _cacheSettings.ProviderCacheTypes != ProviderCacheTypes.None;
    }

    #endregion
}
