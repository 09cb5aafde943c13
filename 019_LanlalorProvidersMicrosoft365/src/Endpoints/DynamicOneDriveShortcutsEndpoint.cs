using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Microsoft365.Constants;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Extensions;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.Bifrost;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Http;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Endpoints
{
    /// <summary>
    /// Dynamic OneDrive shortcuts endpoint
    /// </summary>
    [HttpClientRequired]
    [EndpointType(EndpointTypes.DynamicOneDriveShortcuts)]
    public class DynamicOneDriveShortcutsEndpoint : ConvergeMicrosoft365Endpoint<DynamicOneDriveShortcutsProperties>
    {
        /// <summary>
        /// Root node
        /// </summary>
        private Node RootNode { get; set; }

        /// <summary>
        /// The site id of the OneDrive to curate shortcuts for
        /// </summary>
        private string MSODSiteId { get; set; }

        /// <summary>
        /// Lifetime of the http response cache
        /// </summary>
        private TimeSpan HttpCacheLifetime { get; set; } = M365ProviderConstants.HttpDefaultCacheLifetime;

        /// <summary>
        /// Applied Properties (Available on Map)
        /// </summary>
        private DynamicOneDriveShortcutsProperties _appliedProperties;

        /// <summary>
        /// Where we cache our delta per site
        /// </summary>
        private CacheHandler<DeltaResponse> _deltaCacheHandler;

        /// <summary>
        /// Instantiates an instance of DynamicOneDriveShortcutsEndpoint
        /// </summary>
        /// <param name="httpClientFactory">The http client factory</param>
        /// <param name="downloader">The downloader instance</param>
        /// <param name="uploader">The uploader instance</param>
        /// <param name="logger">The logger</param>
        /// <param name="configProvider">The config provider</param>
        /// <param name="memoryCache">The memory cache</param>
        /// <param name="cacheExecutionHelpers">The cacheExecution helpers</param>
        /// <param name="remoteCacheService">The external cache service</param>
        public DynamicOneDriveShortcutsEndpoint(
            IHttpClientFactory httpClientFactory,
            IFileDownloader downloader,
            IFileUploader uploader,
            ILogger logger,
            IConfigProvider configProvider,
            IMemoryCache memoryCache,
            IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
            IRemoteCacheService remoteCacheService) : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers, remoteCacheService)
        {
        }

        /// <summary>
        /// Reads the provided JSON properties built for the Dynamic One Drive Shortcuts Endpoint
        /// </summary>
        /// <param name="properties">A JSON string that encapsulates the parameters </param>
        /// <returns>(key,value) parameter pairs</returns>
        private DynamicOneDriveShortcutsProperties SetupMappingProperties(string properties)
        {
            return LoadMappingProperties(properties);
        }

        /// <summary>
        /// Retrieve the default drive config
        /// </summary>
        /// <returns></returns>
        private DriveConfig GetDefaultDriveConfig()
        {
            // Case-insensitive naming matches SharePoint. Read-only permissions keep the shortcut
            // folder from accepting writes.
            return new DriveConfig
            {
                DriveFeatures = DriveFeatures.FullTreeTraversal,
                FileSystemCaseHandling = FileSystemCaseHandling.CaseInsensitive,
                UploadExclusions = null,
                AllowedOperations = SPOPermissionHelper.AllowReadOnly(),
            };
        }

        /// <summary>
        /// Get the response for the 'me' drive to determine what site the site owner drive is on
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        private async Task<HttpResponseMessage> GetMeDriveResponse()
        {
            // Only the SharePoint ids and drive id are selected. The id feeds the root id and URL,
            // and the site id scopes the shortcut search.
            string urlPath = "v1.0/me/drive?$select=sharepointIds,Id";
            using var request = new HttpRequestMessage(HttpMethod.Get, urlPath);
            HttpResponseMessage response;
            try
            {
                response = await GraphClient.SendAsync(HttpTelemetryCategory.Mapping, request);
            }
            catch (Exception ex)
            {
                // Logs and rethrows so that both mapping and the canary see the original
                // exception.
                Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetMeDriveResponse), ex.InnerException is not null ? ex.InnerException.GetType().Name : ex.GetType().Name, ex.Message);
                Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetMeDriveResponse), ex.StackTrace);
                throw;
            }
            Log?.Debug(CloudDriveContext, "Attempted to run canary check in OneDrive Shortcut endpoint, status code returned was {0}", nameof(GetMeDriveResponse), response.StatusCode);
            return response;
        }

        /// <summary>
        /// Clear all cache associated with this endpoint instance.
        /// </summary>
        public override async Task ClearCache()
        {
            Log?.Debug(CloudDriveContext, "Clear cache for endpoint", nameof(ClearCache));
            // Only the delta cache is purged. Per-request HTTP caching with HttpCacheLifetime is
            // not touched.
            await _deltaCacheHandler.Purge();
        }

        /// <summary>
        ///     Map a cloud drive to the host filesystem. Called after unregister/register and cache reset operations to create
        ///     sync roots. If map fails a <see cref="ProviderException" /> derivative is thrown.
        /// </summary>
        /// <param name="properties">Endpoint mapping properties</param>
        /// <returns>The endpoint mapping result</returns>
        public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
        {
            // Properties are applied before any request because the delta path and cache setup
            // read them.
            _appliedProperties = SetupMappingProperties(properties);
            var response = await GetMeDriveResponse();
            // A failed HTTP status throws here, before the body is parsed.
            await ThrowIfHttpFailedMapping(response);
            var myDrive = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
            // An empty drive id would produce an unusable root id and URL, so mapping fails
            // instead.
            if (string.IsNullOrEmpty(myDrive?.Id))
            {
                throw new ProviderException(ProviderError.InvalidCloudDriveMapping, $"'{nameof(GetMeDriveResponse)}' response is empty");
            }

            var rootId = new RemoteIdGenerator().AsShortcutsRootId(myDrive.Id).GetId();
            var rootUrl = new RemoteLinkGenerator().AsShortcutsRootUrl(myDrive.Id).GetRemoteLink();

            // Drive data and the context URL must be set before the cache is built, since the
            // cache is keyed by endpoint settings.
            SetDriveData(PrimaryHttpClientTypes.SharePoint, myDrive.Id);
            SetContextUrl(rootUrl);
            var cacheProperties = new DriveSettingsCacheProperties(GetType().Name,
                _appliedProperties, _appliedProperties.ProviderCacheTypes,
                _appliedProperties.DeltaCacheInstanceLifetimeInSeconds);

            // The delta cache handler exists only after mapping. ClearCache and
            // RequestVirtualDelta rely on mapping having completed.
            _deltaCacheHandler = await ImplementCache<DeltaResponse>(cacheProperties);
            // SharePointIds is dereferenced here without a null check. Only Id is validated above.
            MSODSiteId = myDrive.SharePointIds.SiteId;

            RootNode = new Node
            {
                Id = rootId,
                ParentId = "",
                Path = "/",
                NodeType = NodeType.VirtualDirectory,
                CreatedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
                Deleted = false
            };

            var capabilities = new CloudDriveCapabilities()
            {
                CheckOutCapability = CloudDriveCheckOutCapability.Optional,
                CoAuthAllowed = false,
            };

            return new ProviderResult<EndPointMappingResult>(new EndPointMappingResult()
            {
                CloudDriveContext = CloudDriveContext,
                Capabilities = capabilities,
                SyncRootId = rootId,
                DriveResourceId = myDrive.Id,
                DriveConfig = GetDefaultDriveConfig(),
            });
        }

        /// <summary>
        /// A confidence measure that the CloudDriveMapping given at construction is suitable for running against legacy 365 providers. This function determines if it is okay to run a
        /// cloud drive with this provider instead.
        /// </summary>
        public override async Task<ProviderResult<ProviderError>> RunCanary()
        {
            var response = await GetMeDriveResponse();

            // A failed status throws instead of returning a non-success ProviderError. Success is
            // the only value returned.
            await ThrowIfHttpFailed(response);

            return new ProviderResult<ProviderError>(ProviderError.Success);
        }

        /// <summary>
        /// Computes a 'mapping' from a remote link that Windows Explorer / OneDrive will use to create an application / drive mapping.
        /// If the remote link is not for this application then a <see cref="ProviderException" /> exception is thrown.
        /// </summary>
        /// <param name="remoteLink">Remote link</param>
        /// <returns>The cloud drive mapping</returns>
        public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
        {
            var remoteLinkParser = new RemoteLinkParser(remoteLink);
            if (!remoteLinkParser.IsRemoteLink())
            {
                Log?.Error(CloudDriveContext, "Not supported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
                throw new ProviderException(ProviderError.CloudDriveDeepLinkNotSupported, "Not supported remote link");
            }

            if (remoteLinkParser.GetEndpointType() != EndpointTypes.DynamicOneDriveShortcuts)
            {
                Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'",
                    nameof(RemoteLinkToMapping), remoteLinkParser.GetEndpointType(), remoteLink);
                throw new ProviderException(ProviderError.CloudDriveDeepLinkNotSupported, "Not supported drive type");
            }

            var shortcutId = remoteLinkParser.GetParam("shortcutId");
            // Remote link ids must be converted back to the SharePoint list item id before the
            // Graph list lookup.
            var shortcutProperties = await GetShortcutPropertiesAsync(ConvertRemoteIdToSharePointId(shortcutId).ToString());
            if (shortcutProperties == null)
            {
                Log?.Debug(CloudDriveContext, "The drive remote link {0} is invalid and cannot be resolved to a OneDrive Shortcut.", nameof(RemoteLinkToMapping), shortcutId);
                throw new ProviderException(ProviderError.CloudDriveDeepLinkNotSupported, "Invalid drive remote link");
            }
            CloudDriveTypeData targetTypeData;
            // The mapping switches the client to the endpoint of the shortcut's target. The target
            // subtree root becomes SubTreeRootId and also the DeepLinkId.
            switch (shortcutProperties.EndpointType)
            {
                case EndpointTypes.DirectSharePointDocumentLibrary:
                    var spProperties = new DirectSharePointDocumentLibraryProperties
                    {
                        SubTreeRootId = shortcutProperties.RootId,
                        Url = shortcutProperties.DocumentLibraryUrl,
                    };

                    targetTypeData = new CloudDriveTypeData
                    {
                        Type = EndpointTypes.DirectSharePointDocumentLibrary,
                        Properties = JsonConvert.SerializeObject(spProperties),
                    };
                    break;

                case EndpointTypes.DirectOneDrive:

                    var odProperties = new DirectSharedOneDriveProperties
                    {
                        SubTreeRootId = shortcutProperties.RootId,
                        MSGraphUserDriveBasePath = shortcutProperties.MSGraphUserDriveBasePath,
                    };
                    targetTypeData = new CloudDriveTypeData
                    {
                        Type = EndpointTypes.DirectOneDrive,
                        Properties = JsonConvert.SerializeObject(odProperties),
                    };
                    break;

                default:
                    Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'",
                        nameof(RemoteLinkToMapping), remoteLinkParser.GetEndpointType(), remoteLink);
                    throw new ProviderException(ProviderError.CloudDriveDeepLinkNotSupported, "Not supported drive type");
            }

            return new ProviderResult<RemoteLinkMapping>(new RemoteLinkMapping
            {
                Mapping = new CloudDriveMapping
                {
                    ApplicationId = CloudDriveContext.ApplicationId,
                    DriveId = MappingId,
                    DriveTypeData = targetTypeData,
                },
                DeepLinkId = shortcutProperties.RootId,
            });
        }

        /// <summary>
        /// Returns the combined results of each routed provider's virtual delta
        /// </summary>
        /// <param name="syncRootId">The id of the primary drive</param>
        /// <param name="deltaToken">The delta token (If applicable)</param>
        /// <returns>virtual delta</returns>
        public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken)
        {
            var deltaHelper = new VirtualDeltaHelper(Log, CloudDriveContext, _appliedProperties.EnableV2Compatibility);
            // While the cached delta is valid, the search and the per-hit lookups are skipped
            // completely. Deduplication is run again on the cached copy because it is returned as
            // is.
            if (_deltaCacheHandler.IsValid())
            {
                Log?.Debug(CloudDriveContext, "Result returned from cache", nameof(RequestVirtualDelta));
                var cachedDelta = _deltaCacheHandler.Retrieve();
                deltaHelper.Deduplicate(cachedDelta);
                return new ProviderResult<DeltaResponse>(cachedDelta);
            }

            // Every uncached call is reported as an initial get with an empty token, so the client
            // always receives the full set of shortcuts instead of changes.
            var delta = new DeltaResponse { DeltaType = DeltaType.Full, DeltaSyncRootId = syncRootId, DeltaToken = "" };
            // The root virtual folder is added first so that every shortcut node, whose ParentId
            // is the root id, has its parent in the same delta.
            delta.DeltaNodes.Add(RootNode);

            var requestBody = new SearchRequestItem
            {
                EntityTypes = new List<string> { "listItem" },
                Fields = new List<string> { "id", "FileType", "Title", "WebUrl" },
                Query = new SearchRequestQuery { QueryString = "ProgId=\"AddToOneDrive.MountPoint\" SiteId=\"" + MSODSiteId + "\"" },
                TrimDuplicates = true
            };

            var (response, searchResultHits) = await GraphClient.SearchAsync<ListItem>(HttpTelemetryCategory.Delta, requestBody);
            await ThrowIfHttpFailed(response);
            foreach (var hit in searchResultHits)
            {
                // Each hit costs a Graph round trip, so shutdown is checked per item to stop long
                // listings promptly.
                ThrowIfShutdownRequested();
                var driveItem = await GetDriveItemFromList(hit.Resource.Id);

                // A hit that does not resolve to a shortcut is skipped rather than failing the
                // whole listing.
                if (driveItem == null)
                {
                    Log?.Warning(CloudDriveContext, "Unable to get the driveItem for the shortcut {0}", nameof(RequestVirtualDelta), hit.Resource.Id);
                    continue;
                }
                // Under V2 compatibility, items with a file facet are kept. Otherwise they are
                // skipped.
                if (driveItem.File != null && !_appliedProperties.EnableV2Compatibility)
                {
                    // OneDrive Shortcuts are not designed to be able to have support direct files in them
                    Log?.Warning(CloudDriveContext, "There is a filetype associated with the shortcut which we do not expect.", nameof(RequestVirtualDelta));
                    continue;
                }
                var remoteLinkGenerator = new RemoteLinkGenerator().AsOneDriveShortcutRemoteLink(driveItem.Id);
                // V2 compatibility names the node from the search hit's Title. Otherwise it uses
                // the drive item name. Each mode uses its own sanitiser, so the two modes can
                // produce different paths for the same shortcut.
                var nodePath = !_appliedProperties.EnableV2Compatibility ? "/" + driveItem.Name.SanitisePath() : "/" + hit.Resource.Fields.Title.SanitisePathV2();
                var node = new Node
                {
                    Id = driveItem.Id,
                    ParentId = RootNode.Id,
                    Path = nodePath,
                    NodeType = NodeType.RemoteLink,
                    RemoteLink = remoteLinkGenerator.GetRemoteLink(),
                    CreatedTime = DateTimeHelpers.DateTimeToISO(driveItem.CreatedDateTime),
                    ModifiedTime = DateTimeHelpers.DateTimeToISO(driveItem.LastModifiedDateTime),
                    Deleted = false
                };
                delta.DeltaNodes.Add(node);
            }
            // Deduplication runs before the delta is cached, so the cached copy and the returned
            // copy agree.
            deltaHelper.Deduplicate(delta);
            await _deltaCacheHandler.Update(delta);
            return new ProviderResult<DeltaResponse>(delta);
        }

        /// <summary>
        /// This function gets the shortcut properties which should be used to determine if the shortcut references a SharePoint document library, a OneDrive or another location that
        /// cannot be served as we do not support shortcuts pointing to shortcuts.
        /// </summary>
        /// <param name="lookupId"></param>
        /// <returns></returns>
        private async Task<RemoteLinkShortcutInfo?> GetShortcutPropertiesAsync(string lookupId)
        {
            var driveItem = await GetDriveItemFromList(lookupId);
            if (driveItem == null)
            {
                return null;
            }
            var driveItemSpoHelper = new SPOUrlHelper(driveItem.WebUrl);
            // Asks the target drive's own SharePoint host for the target item, using the drive id
            // and item id carried in remoteItem. This confirms the target resolves and supplies
            // its SharePoint ids and web URL.
            var response = await GetSharepointClient(driveItemSpoHelper.Url).GetAsync(HttpTelemetryCategory.Delta,
                $"{driveItemSpoHelper.Url}/_api/v2.0/drives/{driveItem.RemoteItem.ParentReference.DriveId}/items/{driveItem.RemoteItem.Id}?$select=sharepointids,weburl");

            await ThrowIfHttpFailed(response);
            var odDriveItem = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());

            // A target without SharePoint ids cannot yield a library URL or a site-based drive
            // path, so the shortcut is reported as unresolvable.
            if (odDriveItem?.SharePointIds == null)
            {
                Log?.Debug(CloudDriveContext, "The destination Url {0} is not a valid sharepoint site", nameof(GetShortcutPropertiesAsync), driveItem.WebUrl);
                return null;
            }

            var shortcutProperties = new RemoteLinkShortcutInfo();
            // Only document libraries and business drives can be opened as direct endpoints. A
            // missing or any other drive type returns null, which RemoteLinkToMapping turns into
            // an unsupported deep link error.
            if (driveItem.RemoteItem.ParentReference.DriveType != null)
            {
                switch (driveItem.RemoteItem.ParentReference.DriveType.Value)
                {
                    case MSDriveType.documentLibrary:
                        var miscSpoHelper = new SPOUrlHelper(odDriveItem.WebUrl);
                        // The library URL is derived from the target's web URL combined with the
                        // site URL returned by the SharePoint host.
                        shortcutProperties.DocumentLibraryUrl = miscSpoHelper.GetDocumentLibraryUrlWithSiteUrl(odDriveItem.SharePointIds.SiteUrl);
                        shortcutProperties.RootId = driveItem.RemoteItem.Id;
                        shortcutProperties.EndpointType = EndpointTypes.DirectSharePointDocumentLibrary;
                        break;
                    case MSDriveType.business:
                        var oneDriveSpoHelper = new SPOUrlHelper(odDriveItem.WebUrl);
                        // The drive path is built from the site id and drive id, e.g.
                        // "sites/{siteId}/drives/{driveId}", so the direct OneDrive endpoint
                        // addresses the other user's drive by site instead of by user.
                        shortcutProperties.MSGraphUserDriveBasePath = $"sites/{driveItem.RemoteItem.SharePointIds.SiteId}/drives/{driveItem.RemoteItem.ParentReference.DriveId}";
                        shortcutProperties.RootId = driveItem.RemoteItem.Id;
                        shortcutProperties.EndpointType = EndpointTypes.DirectOneDrive;
                        break;
                    default:
                        return null;
                }
            }
            else
            {
                return null;
            }

            return shortcutProperties;
        }

        /// <summary>
        /// This function gets the remote drive item associated with a list item. This function will fail when provided list items 
        /// that are not OneDrive shortcuts/mountpoints as the expand driveItem will fail when the list item is of an unsupported type (such as document library)
        /// OData query used: https://graph/me/drive/list/items/{id}?$expand=driveitem($select=sharepointids,id,name,remoteItem,ctag,etag,CreatedDateTime,LastModifiedDateTime,File,Folder)&$select=driveitem,id"
        /// </summary>
        /// <param name="lookupId">The lookup id of the list item refencing our driveItem.</param>
        /// <returns>A driveItem that represents the list item (which should be a shortcut or mountpoint)</returns>
        private async Task<DriveItem> GetDriveItemFromList(string lookupId)
        {
            var urlPath = $"/v1.0/me/drive/list/items/{lookupId}?$expand=driveitem($select=sharepointids,id,name,remoteItem,ctag,etag,CreatedDateTime,LastModifiedDateTime,File,Folder)&$select=driveitem,id";
            // Responses are cached for HttpCacheLifetime, so repeated lookups of the same list
            // item within that window do not reach Graph. An HTTP failure still throws instead of
            // returning null.
            var response = await GraphClient.GetAsync(HttpTelemetryCategory.Delta, urlPath, HttpCacheLifetime);
            await ThrowIfHttpFailed(response);

            var listItem = JsonConvert.DeserializeObject<ListItem>(await response.Content.ReadAsStringAsync());

            // Both the remote SharePoint ids and the parent reference are read later, in the
            // WebUrl overwrite and in GetShortcutPropertiesAsync, so an item missing either is
            // treated as "not a shortcut" and yields null instead of throwing.
            if (listItem?.DriveItem?.RemoteItem?.SharePointIds == null || listItem?.DriveItem?.RemoteItem?.ParentReference == null)
            {
                Log?.Debug(CloudDriveContext, "There is no sharepointId or parent reference for the shortcut {0}", nameof(GetDriveItemFromList), lookupId);
                return null;
            }
            // Overwrites the shortcut's WebUrl with the target site URL, so callers that build an
            // SPOUrlHelper from WebUrl reach the site that holds the shortcut target rather than
            // the shortcut's own location in the user's drive.
            listItem.DriveItem.WebUrl = listItem.DriveItem.RemoteItem.SharePointIds.SiteUrl;
            return listItem.DriveItem;
        }
    }
}
