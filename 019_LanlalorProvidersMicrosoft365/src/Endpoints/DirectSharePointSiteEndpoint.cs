/*
 * Presents one SharePoint site as a read-only virtual drive. Its root holds the site's document
 * libraries and, unless sub-sites are turned off, the sub-sites found through a paged search, each
 * shown as a remote-link node. MapCloudDrive has to run first. It parses the properties, checks
 * the site, builds the root id and both caches, and sets the URL helper, site helper and root node
 * that the later methods read without null checks. RequestVirtualDelta returns the cached full
 * delta while that cache is valid. Otherwise it rebuilds the delta from GetDocLibs and the search
 * pages, turns sites into nodes concurrently through CreateSiteNode, and stores the result. When
 * the optimisation flag is on, locked and empty sites are recorded in a site-state cache, which
 * then filters cached deltas.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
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
using Lanlalor.Providers.Microsoft365.Models.SharePointOnline;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using HttpClientWrapper = Lanlalor.Providers.Types.HttpClientWrapper;

namespace Lanlalor.Providers.Microsoft365.Endpoints;

[EndpointType(EndpointTypes.DirectSharePointSite)]
[HttpClientRequired]
public class DirectSharePointSiteEndpoint : ConvergeMicrosoft365Endpoint<DirectSharePointSiteProperties>
{
    /// <summary>
    /// Parsed mapping properties, set by MapCloudDrive; every later method reads them as if mapping
    /// has already happened.
    /// </summary>
    private DirectSharePointSiteProperties _appliedProperties;
    /// <summary>
    /// Starts on the configured URL and is replaced in MapCloudDrive by the URL the site itself
    /// reports, so later requests use the site's own address.
    /// </summary>
    private SPOUrlHelper? _sPOUrlHelper;
    /// <summary>
    /// Root site URL returned by Graph; set only when sub-sites are included, and used as the host
    /// for the sub-site search.
    /// </summary>
    private Uri? _rootSPOUrl;
    /// <summary>
    /// Read from config on each mapping; it switches on locked and empty site tracking in the
    /// site-state cache and the remote-link eligibility check.
    /// </summary>
    private bool _spoSitesOptimisationEnabled;
    private SPOSiteHelper? _spoSiteHelper;
    /// <summary>
    /// Cache of the whole delta response, keyed per root id; while it is valid, RequestVirtualDelta
    /// serves from it without network calls.
    /// </summary>
    private CacheHandler<DeltaResponse>? _deltaCacheHandler;
    /// <summary>
    /// Shared cache of per-site lock and empty state, keyed by the site's unique id string.
    /// </summary>
    private IMultiItemCacheWrapper<SPOSiteState>? _siteStateCache;

    /// <summary>
    /// Assigned in MapCloudDrive; site and library nodes use its Id as their parent, and GetDocLibs
    /// derives the site key from it.
    /// </summary>
    private Node RootNode { get; set; } = null!;
        
    /// <summary>
    /// Lifetime for cached HTTP responses, passed to the site helper and to the paged drive
    /// request; mapping overrides the default.
    /// </summary>
    private TimeSpan HttpCacheLifetime { get; set; } = M365ProviderConstants.HttpDefaultCacheLifetime;

    public DirectSharePointSiteEndpoint(IHttpClientFactory httpClientFactory, IFileDownloader downloader,
        IFileUploader uploader, ILogger logger, IConfigProvider configProvider, IMemoryCache memoryCache,
        IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers, IRemoteCacheService remoteCacheService)
        : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers, remoteCacheService)
    {
    }

    /// <summary>
    /// Parses the raw property string, reads the optimisation flag, encodes and validates the URL,
    /// and derives the HTTP cache lifetime. For example, a delta cache lifetime of 600 seconds
    /// gives 540 seconds, so cached HTTP responses expire before the delta instance does.
    /// </summary>
    private DirectSharePointSiteProperties SetupMappingProperties(string properties)
    {
        var mappingProperties = LoadMappingProperties(properties);

        // The comparison with true turns a missing config or missing flag into false.
        _spoSitesOptimisationEnabled = ConfigProvider?.GetConfig()?.FeatureDynamicSharePointSitesOptimisation == true;

        // The URL is encoded before it is validated, and the encoded form is stored; MapCloudDrive
        // later compares the site's own URL against this encoded value.
        var urlHelper = new SPOUrlHelper(mappingProperties.Url);
        mappingProperties.Url = urlHelper.GetEncodedUrl();
        // The flag above is already set when this check throws, so a rejected mapping still leaves
        // the flag updated.
        if (!Uri.IsWellFormedUriString(mappingProperties.Url, UriKind.Absolute))
        {
            Log?.Error(CloudDriveContext, "Not supported mapping URL '{0}'", nameof(SetupMappingProperties),
                mappingProperties.Url);
            throw new ProviderException(ProviderError.InvalidInput, "Invalid mapping URL");
        }
        // Scaled to 90% of the delta cache instance lifetime.
        HttpCacheLifetime = TimeSpan.FromSeconds(mappingProperties.DeltaCacheInstanceLifetimeInSeconds * 0.9);

        return mappingProperties;
    }

    /// <summary>
    /// Every mapping gets this configuration: well-known features, case-insensitive names, no
    /// upload exclusions and read-only operations.
    /// </summary>
    private DriveConfig GetDefaultDriveConfig()
    {
        return new DriveConfig
        {
            DriveFeatures = DriveFeatures.WellKnown,
            FileSystemCaseHandling = FileSystemCaseHandling.CaseInsensitive,
            UploadExclusions = null,
            AllowedOperations = SPOPermissionHelper.AllowReadOnly()
        };
    }
    /// <summary>
    /// Sends a SharePoint v2.0 request for the site's id and web URL, built from the current URL
    /// helper's host and path. The status is only logged here, so each caller decides how to treat
    /// a failure.
    /// </summary>
    private async Task<HttpResponseMessage> GetSiteResponse()
    {
        var sitePath = _sPOUrlHelper!.GetGraphSitePathFromSiteUrl();
        var spoSiteHost = _sPOUrlHelper.GetSiteHost();

        var cmd = $"{_sPOUrlHelper.GetSitePathFromSiteUrl()}/_api/v2.0/sites/{spoSiteHost}{sitePath}?$select=id,weburl";
        var request = new HttpRequestMessage(HttpMethod.Get, cmd);
        var response = await GetSharepointClient(_sPOUrlHelper.Url).SendAsync(HttpTelemetryCategory.Canary, request);
        Log?.Debug(CloudDriveContext, "Attempted to run canary check in SharePoint site endpoint, status code returned was {0}", nameof(GetSiteResponse), response.StatusCode);
        return response;
    }
    /// <summary>
    /// Needs both caches from MapCloudDrive; it purges the delta cache and then the shared
    /// site-state cache.
    /// </summary>
    public override async Task ClearCache()
    {
        Log?.Debug(CloudDriveContext, "Clear cache for endpoint", nameof(ClearCache));
        await _deltaCacheHandler!.Purge();
        await _siteStateCache!.Purge();
    }

    /// <summary>
    /// Maps the site and returns its root id, resource id and capabilities. It also leaves every
    /// field set that the later calls rely on.
    /// </summary>
    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        // The URL helper is rebuilt from the processed (encoded) URL before the first site
        // request.
        _appliedProperties = SetupMappingProperties(properties);
        _sPOUrlHelper = new SPOUrlHelper(_appliedProperties.Url);
        var spoResponse = await GetSiteResponse();
        await ThrowIfHttpFailedMapping(spoResponse);
        // An empty or missing site id is reported as a failed canary even when the HTTP status was
        // a success.
        var site = JsonConvert.DeserializeObject<SharePointSite>(await spoResponse.Content.ReadAsStringAsync());
        if (string.IsNullOrEmpty(site?.Id))
        {
            throw new ProviderException(ProviderError.CanaryFailed, "'GetSiteResponse' response is empty");
        }
        string rootId;
        string rootLink;
        // Flat listing: the root id and link are of the document-libraries kind. The search root
        // URL is not fetched, which matches RequestVirtualDelta skipping the sub-site search on
        // this same flag.
        if (_appliedProperties.IsIncludeSubSitesDisabled)
        {
            rootId = new RemoteIdGenerator().AsSharePointSiteDocLibsRootId(site.Id).GetId();
            rootLink = new RemoteLinkGenerator().AsSharePointSiteDocLibsRootUrl(site.Id).GetRemoteLink();
            SetDriveData(PrimaryHttpClientTypes.SharePoint, site.Id);
            SetContextUrl(rootLink);
        }
        else
        {
            // Asks Graph for the tenant root site's web URL, which becomes the host that the
            // sub-site search queries are sent to.
            var apiGetSiteRoot = "v1.0/sites/root?$select=weburl";
            var requestSiteRoot = new HttpRequestMessage(HttpMethod.Get, apiGetSiteRoot);
            HttpResponseMessage siteRootResponse;
            try
            {
                siteRootResponse = await GraphClient.SendAsync(HttpTelemetryCategory.Canary, requestSiteRoot);
            }
            catch (Exception ex)
            {
                // Logs the inner exception type when there is one, then rethrows the original
                // exception unchanged.
                Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(MapCloudDrive), (ex.InnerException ?? ex).GetType().Name, ex.Message);
                Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(MapCloudDrive), ex.StackTrace);
                throw;
            }
            await ThrowIfHttpFailedMapping(siteRootResponse);
            var siteRoot = JsonConvert.DeserializeObject<SharePointSite>(await siteRootResponse.Content.ReadAsStringAsync());
            _rootSPOUrl = new Uri(siteRoot.WebUrl);
            Log?.Debug(CloudDriveContext, "Root url for sharepoint search query is {0}", nameof(MapCloudDrive), _rootSPOUrl);
            rootId = new RemoteIdGenerator().AsSharePointSiteSubSitesRootId(site.Id).GetId();
            // The sub-sites root link carries the hierarchy type as text, so the link records how
            // the listing is nested.
            rootLink = new RemoteLinkGenerator().AsSharePointSiteSubSitesRootUrl(site.Id, _appliedProperties.HierarchyType.ToString()).GetRemoteLink();
            SetDriveData(PrimaryHttpClientTypes.SharePoint, site.Id);
            SetContextUrl(rootLink);
        }
        // One delta cache per mapped root: the key is the root id's hash made path-safe, so two
        // endpoints with the same root id share an entry.
        var deltaCacheItemSettings = new DriveSettingsCacheProperties(GetType().Name, _appliedProperties,
            _appliedProperties.ProviderCacheTypes, _appliedProperties.DeltaCacheInstanceLifetimeInSeconds);

        
        _deltaCacheHandler = await ImplementCache<DeltaResponse>(deltaCacheItemSettings, rootId.GetHashString().SanitisePath());


        // Named "SharedSiteState" with no per-drive properties, and passed to the shared-cache
        // factory by that name, so endpoints that pass the same name share one site-state cache.
        var cacheItemSettings = new DriveSettingsCacheProperties("SharedSiteState", null,
            _appliedProperties.ProviderCacheTypes,
            _appliedProperties.SiteStateCacheInstanceLifetimeInSeconds,
            _appliedProperties.SiteStateCacheItemLifetimeInSeconds);


        // Handed to the factory as a function rather than as a built cache; when it is called, it
        // blocks on the async ImplementCache through GetAwaiter().GetResult().
        Func<CacheHandler<CacheDictionary<SPOSiteState>>> cacheFunc = () => ImplementCache<CacheDictionary<SPOSiteState>>(cacheItemSettings, "generic").GetAwaiter().GetResult();

        _siteStateCache = MultiCacheHandlerWrapperFactory.GetOrCreateSharedCache(cacheItemSettings.EndPointName,
            cacheFunc, CloudDriveContext, Log);

        // The site helper works from the same HTTP cache lifetime, shared site cache, hierarchy
        // type and custom name attribute as this endpoint, and stops with the shutdown token.
        _spoSiteHelper = new SPOSiteHelper(CloudDriveContext, Log, HttpCacheLifetime, _siteStateCache, _appliedProperties.HierarchyType, _appliedProperties.CustomSiteNameAttribute, ShutdownCancellationTokenSource);
        // Later requests are based on the URL the site reports. If its encoded form differs from
        // the configured URL other than by letter case, the check is run again against the
        // reported URL.
        _sPOUrlHelper = new SPOUrlHelper(site.WebUrl);
        if (!string.Equals(_sPOUrlHelper.GetEncodedUrl(), _appliedProperties.Url, StringComparison.CurrentCultureIgnoreCase))
        {
            Log?.Debug(CloudDriveContext, "Site URL changed from '{0}' to '{1}'. Run canary against new URL", nameof(MapCloudDrive), _appliedProperties.Url, site.WebUrl);
            var spoResponse1 = await GetSiteResponse();
            await ThrowIfHttpFailedMapping(spoResponse1);
        }

        // Root is a virtual directory at "/" with an empty parent and fixed default timestamps, so
        // it is identical on every rebuild.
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

        // Check-out is prohibited and co-authoring is off, in line with the read-only operations
        // in the drive config.
        var driveCapabilities = new CloudDriveCapabilities
        {
            CheckOutCapability = CloudDriveCheckOutCapability.Prohibited,
            CoAuthAllowed = false
        };

        return new ProviderResult<EndPointMappingResult>(new EndPointMappingResult
        {
            CloudDriveContext = CloudDriveContext,
            Capabilities = driveCapabilities,
            SyncRootId = rootId,
            DriveResourceId = site.Id,
            DriveConfig = GetDefaultDriveConfig()
        });
    }

    /// <summary>
    /// Success means the site request passed ThrowIfHttpFailed; any failure surfaces as a thrown
    /// exception rather than as an error result.
    /// </summary>
    public override async Task<ProviderResult<ProviderError>> RunCanary()
    {
        var spoResponse = await GetSiteResponse();
        await ThrowIfHttpFailed(spoResponse, null, false);
        return new ProviderResult<ProviderError>(ProviderError.Success);
    }

    /// <summary>
    /// Turns a remote link produced by this endpoint into a mapping for a child drive.
    /// Document-library links map to a library endpoint, site links map to a site endpoint, and any
    /// other type is rejected as invalid input.
    /// </summary>
    public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
    {
        var remoteLinkParser = new RemoteLinkParser(remoteLink);
        if (!remoteLinkParser.IsRemoteLink())
        {
            Log?.Error(CloudDriveContext, "Not supported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
            throw new ProviderException(ProviderError.InvalidInput, "Not supported remote link");
        }

        Log?.Debug(CloudDriveContext, "Getting mapping information for {0}", nameof(RemoteLinkToMapping), remoteLink);

        RemoteLinkMapping remoteLinkMapping = null;

        if (remoteLinkParser.GetEndpointType() == EndpointTypes.DirectSharePointDocumentLibrary)
        {
            // A document-library child gets only its URL; none of this endpoint's settings carry
            // over to it.
            var url = remoteLinkParser.GetParam("url");

            var cloudDriveTypeData = new CloudDriveTypeData
            {
                Type = EndpointTypes.DirectSharePointDocumentLibrary,
                Properties = JsonConvert.SerializeObject(new DirectSharePointDocumentLibraryProperties
                {
                    Url = url
                })
            };
            remoteLinkMapping = new RemoteLinkMapping
            {
                Mapping = new CloudDriveMapping
                {
                    ApplicationId = CloudDriveContext.ApplicationId,
                    DriveId = MappingId,
                    DriveTypeData = cloudDriveTypeData
                },
                DeepLinkId = null
            };
        }
        else if (remoteLinkParser.GetEndpointType() == EndpointTypes.DirectSharePointSite)
        {
            // These parameters match the ones CreateSiteNode writes into site links: the web URL,
            // the site id and the composite unique id.
            var url = remoteLinkParser.GetParam("url");
            var siteId = remoteLinkParser.GetParam("siteId");
            var uniqueId = remoteLinkParser.GetParam("uniqueId");

            // The eligibility check runs only when the optimisation flag is on; an ineligible site
            // throws IsLockedSite instead of returning a mapping.
            if (_spoSitesOptimisationEnabled)
            {
                var site = new InternalSharePointSite
                {
                    SiteId = siteId,
                    WebUrl = url,
                    UniqueId = uniqueId
                };

                var isValid = await _spoSiteHelper!.CheckRemoteLinkSiteEligibility(GetSharepointClient(new Uri(site.WebUrl)), site);

                if (!isValid)
                {
                    throw new ProviderException(ProviderError.IsLockedSite, "Site Locked or No Doc Libs and SubSite so showing 0 items folder");
                }
            }

            // Sub-sites are disabled for the child only when the hierarchy is Flat; this is
            // derived again here rather than copied from this endpoint's own flag.
            var isIncludeSubSitesDisabled = _appliedProperties.HierarchyType == DynamicSPOHierarchyTypes.Flat;
            // The child site inherits cache lifetimes, hierarchy, naming, compatibility mode,
            // cache types and exclusions, and takes its URL from the link.
            var cloudDriveTypeData = new CloudDriveTypeData
            {
                Type = EndpointTypes.DirectSharePointSite,
                Properties = JsonConvert.SerializeObject(new DirectSharePointSiteProperties
                {
                    DeltaCacheInstanceLifetimeInSeconds = _appliedProperties.DeltaCacheInstanceLifetimeInSeconds,
                    SiteStateCacheInstanceLifetimeInSeconds = _appliedProperties.SiteStateCacheInstanceLifetimeInSeconds,
                    SiteStateCacheItemLifetimeInSeconds = _appliedProperties.SiteStateCacheItemLifetimeInSeconds,
                    IsIncludeSubSitesDisabled = isIncludeSubSitesDisabled,
                    HierarchyType = _appliedProperties.HierarchyType,
                    CustomSiteNameAttribute = _appliedProperties.CustomSiteNameAttribute,
                    Url = url,
                    EnableV2Compatibility = _appliedProperties.EnableV2Compatibility,
                    ProviderCacheTypes = _appliedProperties.ProviderCacheTypes,
                    SiteExclusions = _appliedProperties.SiteExclusions
                })
            };
            remoteLinkMapping = new RemoteLinkMapping
            {
                Mapping = new CloudDriveMapping
                {
                    ApplicationId = CloudDriveContext.ApplicationId,
                    DriveId = MappingId,
                    DriveTypeData = cloudDriveTypeData
                },
                DeepLinkId = null
            };
        }
        else
        {
            Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'",
                nameof(RemoteLinkToMapping), remoteLinkParser.GetEndpointType(), remoteLink);
            throw new ProviderException(ProviderError.InvalidInput, "Not supported drive type");
        }

        return new ProviderResult<RemoteLinkMapping>(remoteLinkMapping);
    }

    /// <summary>
    /// Always answers with a full delta. When the delta cache is valid it is served with locked
    /// sites filtered out; otherwise the root, the libraries and the eligible sub-sites are
    /// gathered and then written to both caches.
    /// </summary>
    public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken)
    {
        var hasSPOSites = false;

        // Filtering is applied only when the flag is on, the site-state cache is valid and the
        // cache holds at least one key.
        if (_spoSitesOptimisationEnabled && _siteStateCache!.IsValid)
        {
            hasSPOSites = _siteStateCache!.HasKeys();
        }

        var deltaHelper = new VirtualDeltaHelper(Log!, CloudDriveContext, _appliedProperties.EnableV2Compatibility);

        // On a cache hit nothing is fetched; the cached nodes are filtered, deduplicated and
        // returned.
        if (_deltaCacheHandler!.IsValid())
        {
            Log?.Debug(CloudDriveContext, "Result returned from cache", nameof(RequestVirtualDelta));
            var virtualCacheResult = _deltaCacheHandler.Retrieve();

            if (hasSPOSites)
            {
                virtualCacheResult.DeltaNodes = virtualCacheResult.DeltaNodes.FilterBySiteState(_siteStateCache);
                Log?.Debug(CloudDriveContext, "Filtered locked sites from delta response", nameof(RequestVirtualDelta));
            }

            deltaHelper.Deduplicate(virtualCacheResult);
            return new ProviderResult<DeltaResponse>(virtualCacheResult);
        }

        // The rebuilt delta is always Full with an empty token, so no change tokens are tracked
        // between requests.
        var delta = new DeltaResponse
        {
            DeltaType = DeltaType.Full,
            DeltaSyncRootId = syncRootId,
            DeltaToken = ""
        };

        // The root goes in first, so the library and site nodes that follow all have their parent
        // present.
        delta.DeltaNodes.Add(RootNode);
        Log?.Debug(CloudDriveContext, "Getting all document libraries for the site {0} that the user has access to",
            nameof(RequestVirtualDelta), _sPOUrlHelper!.GetSitePathFromDocumentLibraryUrl());

        // With the optimisation flag on, a locked site makes this throw IsLockedSite. The rebuild
        // then stops before either cache is updated.
        var docLibNodes = await GetDocLibs();
        if (docLibNodes?.Count > 0)
        {
            delta.DeltaNodes.AddRange(docLibNodes);
        }

        if (!_appliedProperties.IsIncludeSubSitesDisabled)
        {
            Log?.Debug(CloudDriveContext, "Getting all subsites to {0} that the user has available",
                nameof(RequestVirtualDelta), _sPOUrlHelper.GetSitePathFromDocumentLibraryUrl());

            var baseAddress = _sPOUrlHelper.GetSitePathFromSiteUrlWithHost().ToString().Trim('/');

            var totalProcessedRows = 0;
            var startingRow = 0;
            var spoSites = new List<InternalSharePointSite>();
            var endOfPagination = false;
            while (!endOfPagination)
            {
                ThrowIfShutdownRequested();
                // Each page asks for 500 rows from startingRow, sent to the root site URL found
                // during mapping and scoped to baseAddress.
                var searchResults = await _spoSiteHelper!.GetSPOSitesSubSite(GetSharepointClient(_rootSPOUrl!), 500, startingRow, baseAddress);
                Log?.Debug(CloudDriveContext, "Retrieved {0} rows starting from {1} of {2}", nameof(RequestVirtualDelta), 500, startingRow, searchResults?.PrimaryQueryResult?.RelevantResults?.TotalRows ?? 0);

                // An empty or missing result set ends the paging with a warning, so the delta
                // still holds the root and the libraries.
                if (_spoSiteHelper.HasSites(searchResults))
                {
                    foreach (var row in searchResults!.PrimaryQueryResult!.RelevantResults.Table.Rows)
                    {
                        ThrowIfShutdownRequested();
                        var spoQueryItem = _spoSiteHelper.HydrateQueryItem(row);
                        var spoSite = new InternalSharePointSite();


                        // The composite id has the form host,siteId,webId. It serves as the node
                        // id, the duplicate key and the site-state cache key.
                        spoSite.UniqueId = $"{new Uri(spoQueryItem.Url).DnsSafeHost},{spoQueryItem.SiteId},{spoQueryItem.WebId}";

                        spoSite.SiteId = spoQueryItem.SiteId;
                        spoSite.Name = spoQueryItem.Title;
                        spoSite.DisplayName = spoQueryItem.Title;
                        spoSite.WebUrl = spoQueryItem.Url;
                        spoSite.LockedState = spoQueryItem.LockedState;
                        spoSite.CustomSiteName = spoQueryItem.CustomSiteName;

                        // The mapped site itself appears in the search results; it is dropped
                        // because its libraries are already listed directly under the root.
                        if (spoSite.WebUrl.Equals(baseAddress, StringComparison.OrdinalIgnoreCase))
                        {
                            Log!.Trace(CloudDriveContext, "Removing the site {0} as it is itself and we no longer show this as doclibs and sites are not in the same tree hierarchy.", nameof(RequestVirtualDelta), spoSite.WebUrl);
                            continue;
                        }

                        var helper = new SPOUrlHelper(spoSite.WebUrl);
                        if (helper.IsSPOSiteExcluded(_appliedProperties.SiteExclusions, _appliedProperties.HierarchyType))
                        {
                            Log!.Trace(CloudDriveContext, "Skipping site {0} as it is excluded and not in the exception list", nameof(RequestVirtualDelta), spoSite.WebUrl);
                            continue;
                        }

                        // Duplicates are found by composite id, so the same web returned on two
                        // pages is listed only once.
                        if (spoSites.Any(x => x.UniqueId == spoSite.UniqueId))
                        {
                            Log!.Trace(CloudDriveContext, "Site {0} is a duplicate of a previous calculated site", nameof(RequestVirtualDelta), spoSite.WebUrl);
                            continue;
                        }

                        // Locked sites are recorded as locked and left out. Sites reported as
                        // unlocked are recorded as unlocked, which overwrites an earlier locked
                        // entry, and are kept. Any other state leaves the cache untouched.
                        if (_spoSitesOptimisationEnabled)
                        {
                            if (spoSite.LockedState != null && spoSite.LockedState.Equals("locked", StringComparison.OrdinalIgnoreCase))
                            {
                                Log!.Trace(CloudDriveContext, "Site {0} is being skipped as it is locked", nameof(RequestVirtualDelta), spoSite.WebUrl);
                                await _siteStateCache!.AddOrUpdateItem(spoSite.UniqueId, new SPOSiteState(spoSite.SiteId,
                                    true, null, null), false);
                                continue;
                            }

                            if (spoSite.LockedState != null && spoSite.LockedState.Equals("unlocked", StringComparison.OrdinalIgnoreCase))
                            {
                                Log!.Trace(CloudDriveContext, "Updating cache for '{0}' because it is now consider unlocked due to the spo api response", nameof(RequestVirtualDelta), spoSite.WebUrl);
                                await _siteStateCache!.AddOrUpdateItem(spoSite.UniqueId,
                                    new SPOSiteState(spoSite.SiteId, false, null, null), false);
                            }
                        }


                        // When a custom name attribute is set, its value replaces the title as the
                        // display name; a site with no value keeps its title and is logged.
                        if (!string.IsNullOrEmpty(_appliedProperties.CustomSiteNameAttribute))
                        {
                            if (!string.IsNullOrEmpty(spoQueryItem.CustomSiteName))
                            {
                                spoSite.DisplayName = spoQueryItem.CustomSiteName;
                            }
                            else
                            {
                                Log?.Info(CloudDriveContext,
                                    "Site has no value for custom site name attribute {0}: {1}",
                                    nameof(RequestVirtualDelta), _appliedProperties.CustomSiteNameAttribute,
                                    spoQueryItem.Url);
                            }
                        }

                        //if we are under the root site collection only show sites that are also under the root site collection
                        if (!_sPOUrlHelper!.IsUnderRootSiteCollection() ||
                            (new SPOUrlHelper(spoSite.WebUrl).IsUnderRootSiteCollection()))
                        {
                            spoSites.Add(spoSite);
                        }

                    }
                    // Paging stops once the rows processed reach the reported total. For example,
                    // with 1200 total rows the pages return 500, 500 and 200, and the loop ends
                    // after the third page.
                    totalProcessedRows += searchResults.PrimaryQueryResult!.RelevantResults.RowCount;

                    if (totalProcessedRows >= searchResults.PrimaryQueryResult.RelevantResults.TotalRows)
                    {
                        endOfPagination = true;
                    }
                }
                else
                {
                    Log?.Warning(CloudDriveContext, "The search results did not return any results most likely due to the search query or because you do not have access to any SharePoint sites", nameof(RequestVirtualDelta));
                    endOfPagination = true;
                }
                // The offset moves forward by the fixed page size, whatever number of rows the
                // page actually held.
                startingRow = 500 + startingRow;
            }
            // Sites are turned into nodes concurrently; CreateSiteNode returns null for sites it
            // rejects, and those are skipped.
            if (spoSites.Count > 0)
            {
                var siteNodes = await spoSites.ProcessConcurrently(CreateSiteNode);
                foreach (var siteNode in siteNodes)
                {
                    if (siteNode != null)
                    {
                        delta.DeltaNodes.Add(siteNode);
                    }
                }
            }
        }
        // Deduplicated before caching, and the site-state changes are flushed before the delta is
        // stored.
        deltaHelper.Deduplicate(delta);
        await _siteStateCache!.Flush();
        await _deltaCacheHandler.Update(delta);
        return new ProviderResult<DeltaResponse>(delta);
    }

    /// <summary>
    /// Builds one site node, or returns null when no SharePoint client exists for the site's host
    /// or the site helper says it should not be shown. The path comes from the display name, made
    /// safe by the V1 or V2 rule depending on compatibility mode.
    /// </summary>
    private async Task<Node?> CreateSiteNode(InternalSharePointSite spoSite)
    {
        ThrowIfShutdownRequested();
        var client = TryGetSharepointClient(new Uri(spoSite.WebUrl));
        if (client == null)
        {
            Log?.Debug(CloudDriveContext, "Skipping site {0} as there is no SPO client defined for it", nameof(CreateSiteNode), spoSite.WebUrl);
            return null;
        }

        var isValid = await _spoSiteHelper!.ShouldShowSiteNode(client, spoSite, _spoSitesOptimisationEnabled);

        if (!isValid)
        {
            return null;
        }

        // The link carries the web URL, site id and composite id, which RemoteLinkToMapping reads
        // back as url, siteId and uniqueId.
        var remoteLink = new RemoteLinkGenerator().AsSharePointSiteRemoteLink(spoSite.WebUrl, spoSite.SiteId, spoSite.UniqueId);
        var siteName = !_appliedProperties.EnableV2Compatibility ? "/" + spoSite.DisplayName.SanitisePath() : "/" + spoSite.DisplayName.SanitisePathV2();
        Log?.Trace(CloudDriveContext, "Site {0} with name {1} is permitted", nameof(CreateSiteNode), spoSite.WebUrl, siteName);

        // Site nodes use the composite id, hang directly under the root and get the same fixed
        // timestamps as the root.
        return new Node
        {
            Id = spoSite.UniqueId,
            ParentId = RootNode.Id,
            Path = siteName,
            NodeType = NodeType.RemoteLink,
            RemoteLink = remoteLink.GetRemoteLink(),
            CreatedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
            ModifiedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
            Deleted = false
        };
    }

    /// <summary>
    /// Lists the mapped site's document libraries as remote-link nodes under the root. Excluded
    /// sites give an empty list. With the optimisation flag on, a locked site is recorded in the
    /// cache and throws, and a site with no libraries is recorded as well.
    /// </summary>
    private async Task<List<Node>> GetDocLibs()
    {
        var nodes = new List<Node>();

        if (_sPOUrlHelper!.IsDocLibsExcluded(_appliedProperties.SiteExclusions))
        {
            Log?.Debug(CloudDriveContext, "The site '{0}' is excluded so not enumerating doc libs", nameof(GetDocLibs), _rootSPOUrl);
            return nodes;
        }

        Action<string, int> logFunc = (url, count) =>
        {
            Log?.Debug(CloudDriveContext, "GetDocLibs for {0} has total numbers of retrieved items till now: {1}.",
                nameof(GetDocLibs), url, count);
        };

        // Fetches every page of drives, expanding each root only for its web URL; pages hold 999
        // items, responses are cached for HttpCacheLifetime, and the shutdown token can cancel the
        // request.
        var cmd = $"{_sPOUrlHelper.GetSitePathFromSiteUrl()}/_api/v2.0/drives?$expand=root($select=weburl)&$select=id,name,createddatetime,lastmodifieddatetime";
        var (response, children) = await GetSharepointClient(_sPOUrlHelper.Url).GetAllPagesAsync<Drive>(HttpTelemetryCategory.List,cmd, ShutdownCancellationTokenSource.Token, 999, HttpCacheLifetime, logFunc);

        // Without the optimisation flag any failed status throws. With it, 423 Locked and 302
        // Found are passed to ThrowIfHttpFailed as a list and are treated below as a locked site.
        if (!_spoSitesOptimisationEnabled)
        {
            await ThrowIfHttpFailed(response);
        }
        else
        {
            await ThrowIfHttpFailed(response, new List<HttpStatusCode>{HttpStatusCode.Locked, HttpStatusCode.Found});
            // The site key is the root id with its first two colon-separated parts dropped, and
            // the site id is the second comma-separated field. For example, "a:b:h,S,W" gives the
            // key "h,S,W" and the site id "S".
            var siteKey = string.Join(':', RootNode.Id.Split(':').Skip(2));
            var siteId = siteKey.Split(",")[1];

            if (response.StatusCode == HttpStatusCode.Locked ||
                response.StatusCode == HttpStatusCode.Found)
            {
                Log?.Info(CloudDriveContext, "The site is locked, skipping {0}", nameof(GetDocLibs), _sPOUrlHelper.GetSitePathFromDocumentLibraryUrl());
                // Records the site as locked, writing with the flag set to true, before throwing
                // IsLockedSite.
                await _siteStateCache!.AddOrUpdateItem(siteKey, new SPOSiteState(siteId, true, null, null), true);
                throw new ProviderException(ProviderError.IsLockedSite, "Site Locked");
            }

            // A site with no libraries is recorded as unlocked, with the third state value set to
            // true.
            if (children.Value.Count() == 0)
            {
                await _siteStateCache!.AddOrUpdateItem(siteKey, new SPOSiteState(siteId, false, true, null), true);
            }
        }

        foreach (var d in children.Value)
        {
            var remoteLink = new RemoteLinkGenerator().AsSharePointSiteDocumentLibraryRemoteLink(d.Root!.WebUrl);
            // In V1 mode the name comes from the drive name; in V2 mode it comes from the last
            // folder of the library's root web URL.
            var documentLibraryName = !_appliedProperties.EnableV2Compatibility ? "/" + d.Name.SanitisePath() :
                "/" + new SPOUrlHelper(d.Root.WebUrl).GetLastFolder().SanitisePathV2();
            // Library nodes take the drive id, sit directly under the root and carry the drive's
            // own created and modified times.
            var node = new Node
            {
                Id = d.Id,
                ParentId = RootNode.Id,
                Path = documentLibraryName,
                NodeType = NodeType.RemoteLink,
                RemoteLink = remoteLink?.GetRemoteLink(),
                CreatedTime = ((DateTimeOffset)d.CreatedDateTime).DateTimeToISO(),
                ModifiedTime = ((DateTimeOffset)d.LastModifiedDateTime).DateTimeToISO(),
                Deleted = false
            };
            nodes.Add(node);
        }

        return nodes;
    }
}
