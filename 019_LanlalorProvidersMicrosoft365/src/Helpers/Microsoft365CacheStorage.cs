/*
 * Keeps a provider's cached value in a remote file reached through a Graph HTTP client and a
 * remote cache service, and remembers that file's item id in a local config cache so a later start
 * can skip the name lookup. Initialise must run first: it initialises the shared mutex, runs the
 * cross-instance clean-up of redundant cache files, then resolves the item id from the local
 * store, a name search or a new file. Only when an id is obtained is the storage marked
 * initialised. Hydrate, Update and Purge return without doing anything until then, and each waits
 * up to 60 seconds for the mutex and releases it in finally. Most failures are logged as warnings
 * and swallowed rather than thrown to callers.
 */
using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Constants;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Models;
using Newtonsoft.Json;
using System.Text;

namespace Lanlalor.Providers.Microsoft365.Helpers
{
    public class Microsoft365CacheStorage(
        CloudDriveContext cloudDriveContext,
        IConfigProvider configProvider,
        ICacheStorageTypeExecutionHelper executionHelper,
        ILogger log,
        string instanceName,
        HttpClientWrapper graphHttpClient,
        CancellationToken shutdownCancellationToken,
        IRemoteCacheService remoteCacheService) : ICacheStorage
    {
        private readonly ILogger _log = log;
        private readonly CloudDriveContext _cloudDriveContext = cloudDriveContext;
        private readonly HttpClientWrapper _graphHttpClient = graphHttpClient;
        private readonly CancellationToken _shutdownCancellationToken = shutdownCancellationToken;
        /// <summary>
        /// The same name is used for the lookup and the creation of the remote file; for example an
        /// instance name of "Finance" gives "Finance.cdmcache".
        /// </summary>
        private readonly string _cacheFileName = $"{instanceName}.cdmcache";
        private readonly string _instanceName = instanceName;
        private readonly ICacheStorageTypeExecutionHelper _executionHelper = executionHelper;
        private readonly IConfigProvider _configProvider = configProvider;
        private readonly IRemoteCacheService _remoteCacheService = remoteCacheService;
        /// <summary>
        /// Set only in Initialise; the IsInitialised guards in Hydrate, Purge and Update keep them
        /// from using it before then.
        /// </summary>
        private ICacheMutex _mutex;
        private string _cacheItemId;

        /// <summary>
        /// Becomes true only after an item id is resolved; Update sets it back to false when
        /// content is too large, which turns later Hydrate, Purge and Update calls into no-ops.
        /// </summary>
        public bool IsInitialised { get; private set; }
        public string InstanceName => _instanceName;
        public string CacheType => GetType().Name;

        // Call whilst app is initialising
        public async Task Initialise(ICacheMutex mutex)
        {
            // A failed earlier attempt leaves this false, so calling again retries everything,
            // including initialising the mutex.
            if (IsInitialised) return;

            _mutex = mutex;
            _mutex.Initialize();

            try
            {
                _log.Debug(_cloudDriveContext, "Starting Microsoft365CacheStorage load for '{0}'", nameof(Initialise), _instanceName);

                await ClearRedundantFiles();

                // The resulting OperationCanceledException is caught below like any other failure,
                // leaving the storage uninitialised.
                _shutdownCancellationToken.ThrowIfCancellationRequested();

                _cacheItemId = ReadIdFromCache();
                // Records where the id came from, so it is written back to the local store only
                // when it was newly found or created.
                var isCacheItemIdCachedInDB = !string.IsNullOrEmpty(_cacheItemId);

                if (!isCacheItemIdCachedInDB)
                {
                    // GetItemIdByName returns an empty string on any exception, so a failed lookup
                    // falls through to creating the file.
                    _cacheItemId = await GetItemIdByName();
                }

                if (string.IsNullOrEmpty(_cacheItemId))
                {
                    _log.Debug(_cloudDriveContext, $"Remote cache didn't exist so creating the cache file");

                    _cacheItemId = await _remoteCacheService.CreateCacheItem(_cloudDriveContext, _graphHttpClient, _cacheFileName);
                }

                // Creation can also yield an empty id, in which case the storage stays
                // uninitialised.
                if (string.IsNullOrEmpty(_cacheItemId))
                {
                    _log.Warning(_cloudDriveContext, "Remote caching is disabled, failed to create or reached max age and was cleaned up '{0}'", nameof(Initialise), _instanceName);
                    return;
                }

                if (!isCacheItemIdCachedInDB)
                {
                    // Cache the item id in the local database
                    WriteIdToCache(_cacheItemId);
                }

                _log.Debug(_cloudDriveContext, "Provider Microsoft 365 caching is enabled at for '{0}' with remote file id '{1}'", nameof(Initialise), _instanceName, _cacheItemId);
            }
            catch (Exception e)
            {
                _log.Warning(_cloudDriveContext, "Remote caching is disabled, failed to initialise the remote cache with exception '{0}'", nameof(Initialise), e?.Message);
                return;
            }

            IsInitialised = true;
        }

        /// <summary>
        /// Delete any cache files which have no expiry or have expired plus the cleanup grace period (CacheFileCleanupTTLInDays).
        /// Only one provider instance needs to run clean-up.
        /// Does not include the provider consumption instance.
        /// </summary>
        /// <returns></returns>
        private async Task ClearRedundantFiles()
        {
            // When this returns false the method exits before the try, so RunCompleted is not
            // reported for this instance.
            if (!await _executionHelper.ShouldRun(TimeSpan.FromSeconds(60), _shutdownCancellationToken))
            {
                _log.Debug(_cloudDriveContext, "Remote cache file clean-up is not required as it has already been run");
                return;
            }

            var success = true;
            try
            {
                _log.Trace(_cloudDriveContext, $"Starting cleanup of redundant files in {nameof(Microsoft365CacheStorage)}");

                // Get all cache files on drive
                var cachedItems = await _remoteCacheService.GetCacheItems(_cloudDriveContext, _graphHttpClient);

                // Returning inside the try still runs the finally, which reports the run as
                // successful.
                if (!cachedItems.Any()) return;

                foreach (var cachedItem in cachedItems)
                {
                    var (itemId, itemName) = cachedItem;

                    var shouldDelete = false;

                    CacheStorageEnvelope cacheStorageEnvelope = null;
                    try
                    {
                        // GetContent returns null for a missing or empty file. Only
                        // HttpRequestException is skipped per item; any other exception leaves the
                        // loop through the outer catch and reports failure.
                        cacheStorageEnvelope = await GetContent(itemId);
                    }
                    catch (HttpRequestException re)
                    {
                        _log.Debug(_cloudDriveContext, "Failed to get cache file content. Status code: {0}", nameof(ClearRedundantFiles), re.StatusCode);
                        continue;
                    }


                    // A null envelope covers both missing and empty content, so a file emptied by
                    // Purge is deleted by a later clean-up.
                    if (cacheStorageEnvelope is null || cacheStorageEnvelope.Expiry == DateTime.MinValue)
                    {
                        // Unregulated cache files or cachefiles with no expiry always get removed
                        shouldDelete = true;
                        _log.Debug(_cloudDriveContext, "Cache file '{0}' has no expiry so removing", nameof(ClearRedundantFiles), itemName);
                    }
                    else if (cacheStorageEnvelope.Expiry < DateTime.UtcNow.AddDays(ProviderConstants.CacheFileCleanupTTLInDays))
                    {
                        // Cache file is passed it's TTL + Grace period
                        shouldDelete = true;
                        _log.Debug(null, "Cache file '{0}' expiry is older than {1} days so removing", nameof(ClearRedundantFiles), itemName, ProviderConstants.CacheFileCleanupTTLInDays);
                    }

                    if (!shouldDelete) continue;

                    try
                    {
                        // Delete obsolete cache file
                        await _remoteCacheService.DeleteCacheItemById(_cloudDriveContext, _graphHttpClient, itemId);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete marks the whole run unsuccessful, but the loop goes on
                        // to the remaining files.
                        _log.Warning(null, "Unable to delete the remote cache file '{0}' because {1}", nameof(ClearRedundantFiles), itemName, ex.Message);
                        success = false;
                    }
                }

                _log.Debug(_cloudDriveContext, "Remote cache successfully cleared of redundant files");
            }
            catch (Exception e)
            {
                _log.Warning(null, "Unable to clean-up redundant remote cache files with error '{0}'", nameof(ClearRedundantFiles), e.Message);
                success = false;
                // The finally block still runs after this return and reports the failure.
                return;
            }
            finally
            {
                // Once all the cache file providers have tried to run clean-up, disable clean-up for future on-refresh loads.
                _executionHelper.RunCompleted(success);
            }
        }

        // To read values quickly from cache
        public async Task<CacheStorageEnvelope> Hydrate()
        {
            if (!IsInitialised) return null;

            // A timed-out wait returns null without logging; release happens only in the finally
            // of a wait that succeeded.
            if (!_mutex.WaitOne(TimeSpan.FromSeconds(60)))
            {
                return null;
            }

            try
            {
                // When the remote item is missing, GetContent also clears the stored id, so the
                // next Initialise looks the file up by name or creates it again.
                return await GetContent(_cacheItemId);
            }
            catch (Exception e)
            {
                _log.Warning(_cloudDriveContext, "Unable to hydrate from remote cache with exception: {0}", nameof(Hydrate), e.Message);
            }
            finally
            {
                _mutex.Release();
            }

            return null;
        }

        // Call whilst app is shutting down
        public async Task Purge()
        {
            if (!IsInitialised) return;

            if (!_mutex.WaitOne(TimeSpan.FromSeconds(60)))
            {
                return;
            }

            try
            {
                // Purge writes empty content instead of deleting the file, so the file and its id
                // survive. Later reads see no content and return null.
                var success = await UpdateContent(string.Empty);
                if (!success)
                {
                    _log.Debug(_cloudDriveContext, "Remote cache was not successfully purged");
                    return;
                }

                _log.Debug(_cloudDriveContext, "Remote cache successfully purged");
            }
            catch (Exception e)
            {
                _log.Warning(_cloudDriveContext, "Unable to purge remote cache with exception '{0}'", nameof(Purge), e.Message);

            }
            finally
            {
                _mutex.Release();
            }
        }

        public async Task Update(object cachedValue, string settingsHash, DateTime expiry)
        {
            if (!IsInitialised) return;

            if (!_mutex.WaitOne(TimeSpan.FromSeconds(60)))
            {
                return;
            }

            try
            {
                // JSON encode all values stores in cache and add expiry meta data
                var cacheStorageEnvelope = new CacheStorageEnvelope(ProviderConstants.CacheVersion, settingsHash, expiry, JsonConvert.SerializeObject(cachedValue), GetType().Name);
                // The cached value is serialised twice: once into the envelope's string field,
                // then again as part of the whole envelope.
                var content = JsonConvert.SerializeObject(cacheStorageEnvelope);

                // Graph API has a size limit of 250-mebibyte (MiB)
                if (Encoding.UTF8.GetByteCount(content) > M365ProviderConstants.MaxCacheUploadSizeInBytes)
                {
                    // The size is counted in UTF-8 bytes, the same encoding UpdateContent uploads.
                    _log.Warning(_cloudDriveContext, "The size of the content for the remote cache exceeds the '{0}' (bytes) limit, disabling caching for remote.", nameof(Update), M365ProviderConstants.MaxCacheUploadSizeInBytes);

                    // We must dispose the cache storage as we can't update the remote cache after this point
                    IsInitialised = false;
                    // Even after this return, the finally below still releases the mutex.
                    return;
                }

                var success = await UpdateContent(content);

                // UpdateContent has already logged the failure and cleared the stored id.
                if (!success) return;

                _log.Debug(_cloudDriveContext, "Remote cache successfully updated");
                _log.Trace(_cloudDriveContext, "Remote cache successfully updated with '{0}'", nameof(Update), content);
            }
            catch (Exception e)
            {
                _log.Warning(_cloudDriveContext, "Unable to update remote cache with exception: '{0}'", nameof(Update), e.Message);
            }
            finally
            {
                _mutex.Release();
            }
        }

        /// <summary>
        /// Swallows every exception and returns an empty string, which Initialise treats the same
        /// as a file that does not exist.
        /// </summary>
        private async Task<string> GetItemIdByName()
        {
            try
            {
                return await _remoteCacheService.GetCacheItemIdByName(_cloudDriveContext, _graphHttpClient, _cacheFileName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Updates the content of the cache file at the current location with the specified itemId.
        /// </summary>
        private async Task<bool> UpdateContent(string content)
        {
            // For Purge the string is empty, so a zero-length stream is uploaded.
            var contentStream = new MemoryStream(Encoding.UTF8.GetBytes(content));

            var success = await _remoteCacheService.UpdateCacheItemContentById(_cloudDriveContext, _graphHttpClient, _cacheItemId, contentStream);

            // A false result is treated as item not found. Only the persisted id is cleared;
            // _cacheItemId and IsInitialised keep their values for this run.
            if (!success)
            {
                _log.Debug(_cloudDriveContext, "Remote cache item with ID {0} was not found. Deleting ID cache entry from DB", nameof(UpdateContent), _cacheItemId);
                WriteIdToCache(string.Empty);
                return false;
            }

            return success;
        }

        /// <summary>
        /// Gets the content of the cache file at the current location with the specified itemId.
        /// </summary>
        private async Task<CacheStorageEnvelope> GetContent(string itemId)
        {
            var content = await _remoteCacheService.GetCacheItemContentById(_cloudDriveContext, _graphHttpClient, itemId);

            // Stream.Null is compared by reference and serves as the service's not-found signal,
            // distinct from an existing but empty file.
            if (content == Stream.Null)
            {
                _log.Debug(_cloudDriveContext, "Remote cache item with ID {0} was not found. Deleting ID cache entry from DB", nameof(GetContent), itemId);
                WriteIdToCache(string.Empty);
                return null;
            }

            // The whole stream is read into memory before the empty check and JSON parsing.
            var json = new StreamReader(content).ReadToEnd();

            if (string.IsNullOrEmpty(json))
            {
                _log.Debug(_cloudDriveContext, "Remote cache item with ID {0} was found, but has no content.", nameof(GetContent), itemId);
                return null;
            }

            _log.Debug(_cloudDriveContext, "Remote cache hydrated");

            // JSON decode
            return JsonConvert.DeserializeObject<CacheStorageEnvelope>(json);
        }

        /// <summary>
        /// An empty stored value means no id; Initialise's IsNullOrEmpty check treats it as absent
        /// and falls back to the name lookup.
        /// </summary>
        private string ReadIdFromCache() => _configProvider.GetCacheValue(_cloudDriveContext, "Microsoft365CacheStorageItemId", _instanceName);

        /// <summary>
        /// UpdateContent and GetContent call this with an empty string to forget an id whose remote
        /// item was not found.
        /// </summary>
        private void WriteIdToCache(string id) => _configProvider.SetCacheValue(_cloudDriveContext, "Microsoft365CacheStorageItemId", _instanceName, id);
    }
}
