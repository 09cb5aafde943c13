/*
 * Serves read-only deltas for a drive, with optional caching. Subclasses fetch each delta through
 * RequestVirtualDelta. RequestDelta compares it with the delta kept in LastDelta and returns an
 * empty regular delta when nothing changed. Every create, move, delete, upload, lookup, read and
 * download override is sealed here and throws NotSupported. ImplementCache gives subclasses a
 * CacheHandler backed by a local file storage, a Microsoft365 remote storage, or both. It picks
 * the storage helpers by their StorageType key from the injected helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Net.Http;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Endpoints
{
    using PRIVERIO.Client.Common.Enums;
    using System.Net.Http.Headers;


    public abstract class ConvergeMicrosoft365Endpoint<TProperties>
        : BaseMicrosoft365Endpoint<TProperties>
        where TProperties : class, new()
    {
        /// <summary>
        /// Keyed by each helper's StorageType. ToDictionary throws at construction if two helpers
        /// share a StorageType. The lookups below use fixed keys and throw KeyNotFoundException if
        /// a helper is missing.
        /// </summary>
        private readonly Dictionary<string, ICacheStorageTypeExecutionHelper> _cacheExecutionHelpers;
        private readonly IRemoteCacheService _remoteCacheService;

        public abstract override Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties);

        public abstract override Task<ProviderResult<ProviderError>> RunCanary();

        /// <summary>
        /// Supplies the raw delta that RequestDelta compares with LastDelta before returning it.
        /// </summary>
        public abstract Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken);

        /// <summary>
        /// Shared between calls to RequestDelta. It holds the last delta that was passed through in
        /// full, with the token exactly as the subclass returned it. It shares the same DeltaNodes
        /// reference as that delta.
        /// </summary>
        protected DeltaResponse LastDelta { get; private set; }
        public ConvergeMicrosoft365Endpoint(
            IHttpClientFactory httpClientFactory,
            IFileDownloader downloader,
            IFileUploader uploader,
            ILogger logger,
            IConfigProvider configProvider,
            IMemoryCache memoryCache,
            IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
            IRemoteCacheService remoteCacheService) : 
            base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers)
        {
            _cacheExecutionHelpers = cacheExecutionHelpers
                .ToDictionary(
                    x => x.StorageType,
                    x => x
                );
            _remoteCacheService = remoteCacheService;
        }

        /// <summary>
        /// Wraps RequestVirtualDelta with change detection. An unchanged follow-up delta becomes an
        /// empty regular delta with the caller's token. A changed or first delta is stored in
        /// LastDelta and returned, with a token filled in if the subclass gave none.
        /// </summary>
        public sealed override async Task<ProviderResult<DeltaResponse>> RequestDelta(string syncRootId, string deltaToken)
        {
            var deltaResults = await RequestVirtualDelta(syncRootId, deltaToken);
            // A failed result is returned as is, and LastDelta stays untouched, so the next call
            // still compares against the last good delta.
            if (!deltaResults.IsSuccess)
                return deltaResults;

            var deltaData = deltaResults.Data;
            // Comparison needs both a caller token and a previous delta. A first call, or any call
            // with an empty token, always takes the full-delta path and resets the baseline.
            if (!string.IsNullOrEmpty(deltaToken) && LastDelta != null)
            {
                if (!new VirtualDeltaHelper(
                    Log,
                    CloudDriveContext,
                    false
                ).DiffDetected(
                    LastDelta,
                    deltaData
                ))
                {
                    Log?.Debug(CloudDriveContext, "Converge delta is not changed, returning empty diff for optimization", "RequestDelta");
                    // The empty response echoes the caller's token, so the next call compares
                    // against the same unchanged LastDelta again.
                    return new ProviderResult<DeltaResponse>(
                        new DeltaResponse
                        {
                            DeltaType = Types.DeltaType.Regular,
                            DeltaSyncRootId = syncRootId,
                            DeltaToken = deltaToken
                        }
                    );
                }
                Log?.Debug(CloudDriveContext, "Converge delta is changed, returning full delta", "RequestDelta");
            }
            else
            {
                Log?.Debug(CloudDriveContext, "Converge delta is expected to be full delta", "RequestDelta");
            }

            // Saved before the token fix-up below, so LastDelta keeps the subclass's token even
            // when it is empty.
            LastDelta = new DeltaResponse
            {
                DeltaSyncRootId = deltaData.DeltaSyncRootId,
                DeltaType = deltaData.DeltaType,
                DeltaToken = deltaData.DeltaToken,
                DeltaNodes = deltaData.DeltaNodes
            };

            // A separate object, so that setting a synthesized token does not alter LastDelta. The
            // node collection is still shared.
            var resultData = new DeltaResponse()
            {
                DeltaSyncRootId = deltaData.DeltaSyncRootId,
                DeltaType = deltaData.DeltaType,
                DeltaToken = deltaData.DeltaToken,
                DeltaNodes = deltaData.DeltaNodes,
            };

            // When the subclass returns no token, a new one is derived from the caller's token.
            // For example, "41" becomes "42". A null or non-numeric token leaves nextToken at 0
            // after TryParse, so the result is "1".
            if (string.IsNullOrEmpty(resultData.DeltaToken))
            {
                var nextToken = (long)0;
                long.TryParse(deltaToken, out nextToken);
                resultData.DeltaToken = (nextToken + 1).ToString();
            }

            return new ProviderResult<DeltaResponse>(resultData);
        }

        /// <summary>
        /// These overrides are not async, so the exception is raised at call time instead of
        /// surfacing when a returned task is awaited.
        /// </summary>
        public sealed override Task<ProviderResult<DeltaResponse>> RequestSmartInitDelta(string syncRootId)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> Create(NodeType nodeType, string parentRemoteId, string path, string createdTime)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> Move(string remoteId, string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath, string modifiedTime, bool overwrite)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> Delete(string remoteId, string expectedContentTag)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> Truncate(string remoteId, string expectedContentTag, string modifiedTime)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> Upload(string remoteId, string localId, long size, string expectedContentTag, string modifiedTime)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<NodeUpdate>> CommitUpload(string remoteId, long size, string modifiedTime)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<List<Node>>> FindFiles(string parentId, string fileName)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<Node>> FindNodeItem(string remoteId)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<RemoteReadResponse>> RemoteRead(ProviderProperties properties, string id, string expectedContentTag, string filePath, long totalSize)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<ProviderError>> Download(string id, string filePath)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        public sealed override Task<ProviderResult<CoAuthNodeInfoResponse>> GetCoAuthNodeInfo(string remoteId, string childItemName)
            => throw new ProviderException(ProviderError.NotSupported, (string)null);

        /// <summary>
        /// The cache name joins EndPointName, resourceId and a type name. The type name is the
        /// first generic argument if T has one, otherwise T's own name. For example, "Drive",
        /// "generic" and List&lt;Node&gt; give "Drive-generic-Node". The local storage is added
        /// before the remote one, and a storage that cannot be created is skipped, so the handler
        /// may end up with no storage at all.
        /// </summary>
        protected async Task<CacheHandler<T>> ImplementCache<T>(DriveSettingsCacheProperties cacheSettings, string resourceId = "generic")
            where T : class
        {
            var className = 
                $"{cacheSettings.EndPointName}" +
                $"-{resourceId}" +
                $"-{typeof(T).GetGenericArguments()
                             .FirstOrDefault()?.Name ?? typeof(T).Name}";
            var providerCache = new CacheHandler<T>(
                CloudDriveContext,
                Log,
                cacheSettings,
                className
            );

            // ProviderCacheTypes is tested as flags, so Local and Remote can both be set and both
            // storages attached.
            if (cacheSettings.ProviderCacheTypes.HasFlag(ProviderCacheTypes.Local))
            {
                var cacheStorage = CreateLocalCacheStorage(className);
                // Null means local caching was turned off by configuration. The handler is still
                // returned, with whatever other storage is attached.
                if (cacheStorage != null)
                {
                    await providerCache.AddStorage(cacheStorage, true);
                }
            }

            if (cacheSettings.ProviderCacheTypes.HasFlag(ProviderCacheTypes.Remote))
            {
                var cacheStorage = CreateRemoteCacheStorage(className);
                if (cacheStorage != null)
                {
                    await providerCache.AddStorage(cacheStorage, true);
                }
            }

            return providerCache;
        }

        private LocalCacheStorage CreateLocalCacheStorage(string className)
        {
            // A missing config provider, config or location all yield null and disable local
            // caching.
            string basePath = ConfigProvider?.GetConfig()?.ProviderCacheLocation;
            if (string.IsNullOrEmpty(basePath))
            {
                Log?.Warning(CloudDriveContext, "Provider caching is disabled as the cache file base path is not set", "CreateLocalCacheStorage");
                return null;
            }
            // One file per cache name. For example, base path "C:\cache" and name
            // "Drive-generic-Node" give "C:\cache\Drive-generic-Node.cdmcache".
            string cachePath = Path.Combine(basePath, className + ".cdmcache");
            // The parent directory is only checked, not created. If it is missing, local caching
            // stays off for this handler.
            if (!Directory.GetParent(cachePath).Exists)
            {
                Log.Warning(CloudDriveContext, "Provider file caching is disabled as the parent directory does not exist to '{0}'", "CreateLocalCacheStorage", cachePath);
                return null;
            }

            // Uses the shutdown token so storage work can be cancelled when the endpoint stops.
            return new LocalCacheStorage(
                CloudDriveContext,
                _cacheExecutionHelpers["LocalCacheStorage"],
                Log,
                new FileInfo(cachePath),
                GetShutdownCancellationToken()
            );
        }

        /// <summary>
        /// Unlike the local storage, this method has no null path. When the Remote flag is set, a
        /// storage is attached unless the constructor throws. It shares the endpoint's GraphClient
        /// and the injected remote cache service.
        /// </summary>
        private Microsoft365CacheStorage CreateRemoteCacheStorage(string className)
        {
            return new Microsoft365CacheStorage(
                CloudDriveContext,
                ConfigProvider,
                _cacheExecutionHelpers["Microsoft365CacheStorage"],
                Log,
                className,
                GraphClient,
                GetShutdownCancellationToken(),
                _remoteCacheService
            );
        }
    }
}
