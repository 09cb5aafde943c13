/*
 * Persists one cache envelope as JSON in a single local file, guarding file access with an
 * ICacheMutex. Initialise must succeed first: it sets up the mutex, runs a one-off cleanup of
 * stale files in the cache file's directory through the execution helper, and creates the file if
 * missing. Afterwards Hydrate reads the envelope back, Update overwrites it and Purge deletes the
 * file; each returns quietly when not initialised, when the lock is not acquired within ten
 * seconds, or when file access fails.
 */
using Lanlalor.Providers.Types;
using Newtonsoft.Json;
using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Common.Interfaces;

namespace Lanlalor.Providers.Common.Helpers
{
    public class LocalCacheStorage : ICacheStorage
    {
        private readonly object _lock = new object();
        private readonly ILogger _log;
        private readonly CloudDriveContext _cloudDriveContext;
        private readonly FileInfo _cacheFile;
        private readonly CancellationToken _shutdownCancellationToken;
        private readonly ICacheStorageTypeExecutionHelper _executionHelper;
        /// <summary>
        /// Assigned in Initialise rather than the constructor, so Hydrate, Purge and Update rely on
        /// the IsInitialised check before touching it.
        /// </summary>
        private ICacheMutex _mutex;
        private string _cacheFileLocation => _cacheFile?.FullName;
        /// <summary>
        /// Becomes true only after the mutex is set up and the cache file exists; a failed lock
        /// wait in Initialise leaves it false, so a later call repeats the whole sequence.
        /// </summary>
        public bool IsInitialised { get; private set; } = false;
        public string InstanceName => _cacheFile?.Name;
        public string CacheType => this.GetType().Name;
        public LocalCacheStorage(
            CloudDriveContext driveContext,
            ICacheStorageTypeExecutionHelper executionHelper,
            ILogger log,
            FileInfo cacheFile,
            CancellationToken shutdownCancellationToken)
        {
            _log = log;
            _cloudDriveContext = driveContext;
            _cacheFile = cacheFile;
            _executionHelper = executionHelper;
            _shutdownCancellationToken = shutdownCancellationToken;
        }

        public async Task Initialise(ICacheMutex mutex)
        {
            if (IsInitialised)
            {
                return;
            }

            _mutex = mutex;
            // Must come before any WaitOne; with CacheMutex, a semaphore not yet created makes
            // every wait return false.
            _mutex.Initialize();
            _log.Debug(_cloudDriveContext, "Provider file caching is enabled at location '{0}'", nameof(Initialise), _cacheFile.FullName);
            // Cleanup runs before the lock is taken and does not use it; it works over the whole
            // directory, not only this instance's file.
            await ClearRedundantItems();

            if (!_mutex.WaitOne(TimeSpan.FromSeconds(ProviderConstants.CacheMutexTimeoutInSeconds)))
            {
                _log.Warning(_cloudDriveContext,
                    "Unable to acquire mutex for cache update for {0} after {1} seconds", nameof(Initialise), _cacheFile.FullName, ProviderConstants.CacheMutexTimeoutInSeconds);
                return;
            }

            try
            {
                // if the file doesn't exist, create it
                if (!File.Exists(_cacheFileLocation))
                {
                    // Creates an empty file and closes the handle at once so later readers and
                    // writers can open it.
                    using (var file = File.Create(_cacheFileLocation)) { }
                }
            }
            finally
            {
                _mutex.Release();
            }

            IsInitialised = true;
        }

        private async Task ClearRedundantItems()
        {
            // The helper returns true only when no cleanup is in progress and none has yet
            // succeeded, so a failed run can be retried by a later Initialise while a successful
            // one is not repeated for that helper.
            if (!await _executionHelper.ShouldRun(TimeSpan.FromSeconds(10), _shutdownCancellationToken))
            {
                _log.Debug(_cloudDriveContext, "Local cache file cleanup is not required as it has already been run");
                return;
            }

            // look at all cache files
            var directoryName = string.Empty;
            try
            {
                // GetParent throws on an invalid path and returns null for a root path, which
                // makes FullName throw; either way the catch below reports the run as
                // unsuccessful.
                directoryName = Directory.GetParent(_cacheFileLocation).FullName;

                // if the directory doesn't exist, do nothing.
                if (!Directory.Exists(directoryName))
                {
                    _log.Debug(_cloudDriveContext, "Local cache parent does not exist so nothing to clear");
                    _executionHelper.RunCompleted(true);
                    return;
                }
            }
            catch
            {
                // if we're unable to derive the directory from the file name then don't perform clear down. Potential validation exception or something, shouldn't happen tho.
                _executionHelper.RunCompleted(false);
                return;
            }

            var runSuccessful = true;
            try
            {
                try
                {
                    var files = Directory.EnumerateFiles(directoryName);
                    if (files == null || !files.Any())
                    {
                        // Returning here still passes through the outer finally, which reports a
                        // successful run for an empty directory.
                        return;
                    }

                    // Every file in the directory is examined, including this instance's own cache
                    // file and any other file there.
                    foreach (var file in files)
                    {
                        bool shouldRemove = false;
                        try
                        {
                            using (StreamReader reader = new StreamReader(file))
                            {
                                var json = reader.ReadToEnd();
                                var value = JsonConvert.DeserializeObject<CacheStorageEnvelope>(json);
                                // A JSON body of null deserializes to null, so such files are
                                // removed along with envelopes that lack an expiry.
                                if (value == null || value.Expiry == null)
                                {
                                    shouldRemove = true;
                                    _log.Debug(_cloudDriveContext, "Remove Cache file '{0}' has no expiry so removing", nameof(ClearRedundantItems), file);
                                
                                }
                                else if (value.Expiry < DateTime.UtcNow.AddDays(ProviderConstants.CacheFileCleanupTTLInDays))
                                {
                                    // The cutoff is the current UTC time moved by
                                    // CacheFileCleanupTTLInDays days; any expiry earlier than that
                                    // marks the file for removal.
                                    shouldRemove = true;
                                    _log.Debug(null, "Cache file '{0}' expiry is older than {1} days so removing", nameof(ClearRedundantItems), file, ProviderConstants.CacheFileCleanupTTLInDays);
                                }
                            }                            
                        }
                        catch (Exception ex)
                        {
                            // Unreadable files and JSON that does not parse are treated as stale
                            // too, so corrupt files are deleted rather than kept.
                            shouldRemove = true;
                            _log.Warning(null, "Unable to evaluate the expiry of '{0}' so considering it redundant and removing it", nameof(ClearRedundantItems), file);
                        }

                        try
                        {
                            // Deletion is tried apart from evaluation, so a failed delete marks
                            // the run unsuccessful without stopping the loop over the remaining
                            // files.
                            if (shouldRemove) File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            _log.Warning(null, "Unable to delete the local cache file '{0}' because {1}", nameof(ClearRedundantItems), file, ex.Message);
                            runSuccessful = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Warning(null, "Unable to cleanup redundant cache files for local with error '{0}'", nameof(ClearRedundantItems), ex.Message);
                    // An enumeration failure ends the loop and marks the run unsuccessful, letting
                    // a later Initialise retry the cleanup.
                    runSuccessful = false;
                }
            }
            finally
            {
                // don't want this to break anything because it's just a cache.
                _executionHelper.RunCompleted(runSuccessful);
            }
        }

        public async Task<CacheStorageEnvelope?> Hydrate()
        {
            if (!IsInitialised) return null;
            // Returning before the try keeps the finally from releasing a lock this call never
            // acquired.
            if (!_mutex.WaitOne(TimeSpan.FromSeconds(10))) return null;

            try
            {
                // A missing file, for example after Purge, yields null just as a read or parse
                // failure does.
                if (!(File.Exists(_cacheFileLocation))) return null;
                using StreamReader reader = new StreamReader(_cacheFileLocation);
                var json = reader.ReadToEnd();
                return JsonConvert.DeserializeObject<CacheStorageEnvelope>(json);
            }
            catch (Exception ex)
            {
                _log.Warning(_cloudDriveContext,
                    "Unable to load provider cache file '{0}' to memory due to {1}", nameof(Hydrate), _cacheFileLocation, ex.Message);
                _log.Trace(_cloudDriveContext,
                    "Unable to load provider cache file to memory with exception: {0}", nameof(Hydrate), ex.StackTrace);
            }
            finally
            {
                // Runs on every path through the try, including the early return and a successful
                // read, so the lock is freed before the result reaches the caller.
                _mutex.Release();
            }

            return null;
        }

        public async Task Purge()
        {
            if (!IsInitialised) return;
            if (!_mutex.WaitOne(TimeSpan.FromSeconds(10))) return;

            try
            {
                // IsInitialised stays true after the delete, so a later Update writes a new file
                // and Hydrate returns null until then.
                File.Delete(_cacheFile.FullName);
                _log.Trace(_cloudDriveContext,
                    "Deleted cached values from file '{0}'", nameof(Purge), _cacheFileLocation);
            }
            catch (Exception ex)
            {
                _log.Warning(_cloudDriveContext,
                    "Unable to delete provider cache file '{0}' memory due to {1}", nameof(Purge), _cacheFileLocation, ex.Message);
                _log.Trace(_cloudDriveContext,
                    "Unable to delete provider cache file with exception: {0}", nameof(Purge), ex.StackTrace);
            }
            finally
            {
                _mutex.Release();
            }
        }

        public async Task Update(object cachedValue, string settingsHash, DateTime expiry)
        {
            if (!IsInitialised) return;

            if (!_mutex.WaitOne(TimeSpan.FromSeconds(10))) return;

            try
            {
                // The false append flag truncates the file, so each Update replaces the whole
                // envelope rather than adding to it.
                using (StreamWriter writer = new StreamWriter(_cacheFileLocation, false))
                {
                    // The cached value is serialized on its own into a JSON string before being
                    // handed to the envelope constructor with the cache version, settings hash,
                    // expiry and this class's name.
                    var json = JsonConvert.SerializeObject(
                        new CacheStorageEnvelope(ProviderConstants.CacheVersion,
                        settingsHash, expiry, JsonConvert.SerializeObject(cachedValue), this.GetType().Name)
                    );
                    writer.WriteLine(json);
                }
                _log.Trace(_cloudDriveContext,
                    "Saved cached values to file '{0}'", nameof(Update), _cacheFileLocation);
            }
            catch (Exception ex)
            {
                _log.Warning(_cloudDriveContext,
                    "Unable to save provider cache file to '{0}' due to {1}", nameof(Update), _cacheFileLocation, ex.Message);
                _log.Trace(_cloudDriveContext,
                    "Unable to save provider cache file with exception: {0}", nameof(Update), ex.StackTrace);
            }
            finally
            {
                _mutex.Release();
            }
        }
    }
}
