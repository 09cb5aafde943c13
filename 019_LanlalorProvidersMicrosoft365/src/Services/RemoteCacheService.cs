/*
 * Stores cache items as files inside one folder in the current user's OneDrive, reached through
 * Graph endpoints under v1.0/me/drive. Every method that needs that folder calls
 * GetCacheRootFolderId, which finds or creates the folder under a mutex and remembers its ID.
 * Lookup by name, listing and creation use that ID, while content reads, updates and deletes
 * address items by ID directly. Once setup has been attempted and failed, later calls get an empty
 * ID and the three folder-based methods throw. Missing items come back as Stream.Null on read or
 * false on update instead of exceptions.
 */
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Extensions;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Microsoft365.Services
{
    /// <summary>
    /// Service for interacting with CSI persistent cache hosted in OneDrive.
    /// </summary>
    public class RemoteCacheService : IRemoteCacheService
    {
        private const string CacheFolder = ".priverio"; // Name of directory in OneDrive used for storing CSI cache
        private readonly ILogger _log;
        /// <summary>
        /// Its token is passed only to the paged listing in GetCacheItems.
        /// </summary>
        private readonly CancellationTokenSource _shutdownCancellationTokenSource;
        /// <summary>
        /// Guards the one-time folder setup; each wait is capped at 60 seconds.
        /// </summary>
        private readonly CacheMutex _cacheMutex;
        /// <summary>
        /// Set before the first lookup runs, so a failed setup is never retried for the life of
        /// this instance.
        /// </summary>
        private bool _initialiseAttempted;
        private string _cacheRootFolderId = string.Empty; // ID of the OneDrive folder used for caching

        /// <summary>
        /// Constructor for RemoteCacheService
        /// </summary>
        /// <param name="logger">Interface for logging messages.</param>
        public RemoteCacheService(ILogger logger)
        {
            _shutdownCancellationTokenSource = new CancellationTokenSource();
            _cacheMutex = new CacheMutex(true);
            _log = logger;
        }

        /// <inheritdoc />
        public async Task<Stream> GetCacheItemContentById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId)
        {
            // Addresses the item by ID alone, so this works without the cache folder being
            // resolved.
            var endpoint = $"v1.0/me/drive/items/{itemId}/content";

            var response = await graphClient.GetAsync(HttpTelemetryCategory.RemoteCache, endpoint);
            // Both 404 and 410 mean the item is gone; the caller gets an empty Stream.Null instead
            // of an exception.
            if (response.StatusCode == HttpStatusCode.NotFound ||
                response.StatusCode == HttpStatusCode.Gone)
            {
                _log.Debug(context, "Remote cache item with ID {0} was not found", nameof(GetCacheItemContentById), itemId);
                return Stream.Null;
            }

            // A 302 is followed by hand with a second GET to the Location header; the
            // null-forgiving operator assumes that header is set.
            if (response.StatusCode == HttpStatusCode.Found)
            {
                response = await graphClient.GetAsync(HttpTelemetryCategory.RemoteCache, response.Headers.Location!.ToString());
            }

            // Any other non-success status, including one from the redirected request, throws
            // HttpRequestException.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync();
        }

        /// <inheritdoc />
        public async Task<string> GetCacheItemIdByName(CloudDriveContext context, HttpClientWrapper graphClient, string itemName)
        {
            // Folder setup happens on first use; an empty ID means setup failed earlier, threw, or
            // the mutex wait timed out.
            var cacheRootFolderId = await GetCacheRootFolderId(context, graphClient);
            if (string.IsNullOrEmpty(cacheRootFolderId))
            {
                throw new Exception("Remote cache root folder ID is not available");
            }

            // Path-based addressing relative to the folder selects only the id; a missing item
            // throws from EnsureSuccessStatusCode instead of returning null or empty.
            var endpoint = $"v1.0/me/drive/items/{cacheRootFolderId}:/{itemName}?$select=id";

            var response = await graphClient.GetAsync(HttpTelemetryCategory.RemoteCacheLookup, endpoint);
            response.EnsureSuccessStatusCode();

            var driveItem = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync())!;
            return driveItem.Id;
        }

        /// <inheritdoc />
        public async Task<IEnumerable<(string id, string name)>> GetCacheItems(CloudDriveContext context, HttpClientWrapper graphClient)
        {
            var cacheRootFolderId = await GetCacheRootFolderId(context, graphClient);
            if (string.IsNullOrEmpty(cacheRootFolderId))
            {
                throw new Exception("Remote cache root folder ID is not available");
            }

            var endpoint = $"v1.0/me/drive/items/{cacheRootFolderId}/children?$select=id,name";

            // Requests only id and name for every child of the folder, passing the shutdown token
            // so paging can be cancelled.
            var (httpResponse, graphResponse) = await graphClient.GetAllPagesAsync<DriveItem>(
                HttpTelemetryCategory.RemoteCacheList,
                endpoint,
                _shutdownCancellationTokenSource.Token);

            httpResponse.EnsureSuccessStatusCode();

            // The projection is lazy, so the tuples are built only when the caller enumerates
            // them.
            return graphResponse.Value.Select(c => (c.Id, c.Name));
        }

        /// <inheritdoc />
        public async Task<string> CreateCacheItem(CloudDriveContext context, HttpClientWrapper graphClient, string itemName)
        {
            var cacheRootFolderId = await GetCacheRootFolderId(context, graphClient);
            if (string.IsNullOrEmpty(cacheRootFolderId))
            {
                throw new Exception("Remote cache root folder ID is not available");
            }

            // A PUT of empty text/plain content to the folder path creates the file, and the ID is
            // read from the returned item.
            var endpoint = $"v1.0/me/drive/items/{cacheRootFolderId}:/{itemName}:/content";

            var content = new StringContent(string.Empty, Encoding.UTF8, "text/plain");
            var request = new HttpRequestMessage(HttpMethod.Put, endpoint) { Content = content };

            var response = await graphClient.SendAsync(HttpTelemetryCategory.RemoteCachePut, request);
            response.EnsureSuccessStatusCode();

            var driveItem = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync())!;
            return driveItem.Id;
        }

        /// <inheritdoc />
        public async Task<bool> UpdateCacheItemContentById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId, Stream content)
        {
            // Replaces the item's whole content with the caller's stream, labelled as text/plain.
            var endpoint = $"v1.0/me/drive/items/{itemId}/content";
            var request = new HttpRequestMessage(HttpMethod.Put, endpoint)
            {
                Content = new StreamContent(content)
                {
                    Headers = { ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain") }
                }
            };

            var response = await graphClient.SendAsync(HttpTelemetryCategory.RemoteCacheUpdate, request);
            // A vanished item returns false instead of throwing; every other failure still throws
            // below.
            if (response.StatusCode == HttpStatusCode.NotFound ||
                response.StatusCode == HttpStatusCode.Gone)
            {
                return false; // Item no longer exists
            }

            response.EnsureSuccessStatusCode();
            return true;
        }

        /// <inheritdoc />
        public async Task DeleteCacheItemById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId)
        {
            var endpoint = $"v1.0/me/drive/items/{itemId}";

            var request = new HttpRequestMessage(HttpMethod.Delete, endpoint);
            // Deletion is recorded under the RemoteCachePut telemetry category; any failure
            // status, including 404, throws.
            var response = await graphClient.SendAsync(HttpTelemetryCategory.RemoteCachePut, request);
            response.EnsureSuccessStatusCode();
        }

        // Internal Helper Functions

        /// <summary>
        /// Get ID of root folder used for CSI cache.
        /// </summary>
        /// <returns>The ID of the OneDrive folder used for caching, or empty string if not initialised.</returns>
        private async Task<string> GetCacheRootFolderId(CloudDriveContext context, HttpClientWrapper graphClient)
        {
            // acquired records whether the mutex is held, so finally releases only what was taken,
            // even when WaitOne itself throws.
            var acquired = false;
            try
            {
                // On timeout the caller gets an empty ID but _initialiseAttempted is left unset,
                // so a later call can still try the setup.
                acquired = _cacheMutex.WaitOne(TimeSpan.FromSeconds(60));
                if (!acquired)
                {
                    return string.Empty;
                }

                // Once resolved, the ID is reused with no network call.
                if (!string.IsNullOrEmpty(_cacheRootFolderId))
                {
                    return _cacheRootFolderId;
                }

                if (_initialiseAttempted)
                {
                    return string.Empty;
                }

                _initialiseAttempted = true;

                _log.Debug(context, "Initialising RemoteCacheService - checking for {0} directory in OneDrive", nameof(GetCacheRootFolderId), CacheFolder);

                // The folder name is written literally here instead of being taken from
                // CacheFolder, so the two must change together.
                var getChildrenEndpoint = "v1.0/me/drive/root:/.priverio?$select=id,folder";

                var response = await graphClient.GetAsync(HttpTelemetryCategory.RemoteCachePut, getChildrenEndpoint);

                DriveItem responseBody;
                // Not found or gone leads to creation under the drive root with conflict behaviour
                // "fail", so if the name exists by then the POST fails and an empty ID is
                // returned.
                if (response.StatusCode == HttpStatusCode.NotFound ||
                    response.StatusCode == HttpStatusCode.Gone)
                {
                    _log.Debug(context, "Directory {0} does not exist in OneDrive, creating it", nameof(GetCacheRootFolderId), CacheFolder);

                    var createChildEndpoint = $"v1.0/me/drive/root/children";
                    var request = new CreateItemRequest
                    {
                        Name = CacheFolder,
                        Folder = new Folder()
                    };

                    var createFolderResponse = await graphClient.PostAsJsonAsync(HttpTelemetryCategory.RemoteCachePut, createChildEndpoint, request);
                    if (!createFolderResponse.IsSuccessStatusCode)
                    {
                        var responseBodyString = await createFolderResponse.Content.ReadAsStringAsync();
                        _log.Warning(context, "Failed to create {0} in OneDrive. Status code: {1}, Reason: {2}", nameof(GetCacheRootFolderId), CacheFolder, createFolderResponse.StatusCode, responseBodyString);
                        return string.Empty;
                    }

                    responseBody = JsonConvert.DeserializeObject<DriveItem>(await createFolderResponse.Content.ReadAsStringAsync())!;
                }
                else
                {
                    // Other failures are logged with their status and body and yield an empty ID.
                    if (!response.IsSuccessStatusCode)
                    {
                        var responseBodyString = await response.Content.ReadAsStringAsync();
                        _log.Warning(context, "Failed to get {0} from OneDrive. Status code: {1}, Reason: {2}", nameof(GetCacheRootFolderId), CacheFolder, response.StatusCode, responseBodyString);
                        return string.Empty;
                    }

                    responseBody = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync())!;

                    // An existing item with that name that is not a folder is rejected rather than
                    // used.
                    if (responseBody.Folder == null)
                    {
                        _log.Warning(context, "Retrieved {0} from OneDrive, but it is not a folder", nameof(GetCacheRootFolderId), CacheFolder);
                        return string.Empty;
                    }
                }

                // Only a successful find or create stores the ID; every failure path returns empty
                // and, through _initialiseAttempted, stays failed.
                _cacheRootFolderId = responseBody.Id;
                return _cacheRootFolderId;
            }
            catch (Exception ex)
            {
                // Exceptions such as network errors are logged and turned into an empty ID, so the
                // calling methods raise their own generic exception.
                _log.Error(context, "RemoteCacheService failed to get cache root folder ID with {0}", nameof(GetCacheRootFolderId), ex.Message);
                return string.Empty;
            }
            finally
            {
                if (acquired)
                {
                    _cacheMutex.Release();
                }
            }
        }
    }
}
