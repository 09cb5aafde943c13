/*
 * Builds a read-only virtual drive that lists the SharePoint sites visible to the signed-in user
 * as remote-link nodes under one root directory. MapCloudDrive must run first: it turns the
 * mapping properties into visibility flags, resolves the tenant root site through Graph, creates
 * the delta cache and the shared site-state cache, and builds the site helper and root node that
 * the other methods use. RequestVirtualDelta returns a cached delta while that cache is valid.
 * Otherwise it pages through SharePoint search results, adds Graph group memberships, joined teams
 * and directory groups to each site, filters the sites by the flags, builds the nodes concurrently
 * and stores the result. RemoteLinkToMapping turns one site link into a direct-site mapping that
 * carries the same cache and naming settings.
 */
using Lanlalor.Providers.Common.Constants;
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
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;

namespace Lanlalor.Providers.Microsoft365.Endpoints
{
    [HttpClientRequired]
    [EndpointType(EndpointTypes.DynamicSharePointSites)]
    public class DynamicSharePointSitesEndpoint : ConvergeMicrosoft365Endpoint<DynamicSharePointSitesProperties>
    {
        /// <summary>
        /// Set in MapCloudDrive. Each full delta starts with this node, and every site node uses
        /// its Id as ParentId.
        /// </summary>
        private Node RootNode { get; set; }
        /// <summary>
        /// Parsed mapping properties, assigned at the start of MapCloudDrive. RemoteLinkToMapping,
        /// RequestVirtualDelta and CreateSiteNode all read them, so those methods need mapping to
        /// have run.
        /// </summary>
        private DynamicSharePointSitesProperties _appliedProperties;
        /// <summary>
        /// Cache lifetime passed with every Graph request and to SPOSiteHelper.
        /// SetupMappingProperties replaces the default with 90% of the delta cache instance
        /// lifetime.
        /// </summary>
        private TimeSpan HttpCacheLifetime { get; set; } = M365ProviderConstants.HttpDefaultCacheLifetime;

        // Security settings
        private bool _showArchivedTeams = false;
        /// <summary>
        /// These flags start false and are derived from the AdditionalSiteTypes flags in
        /// SetupMappingProperties. That method only ever sets them to true and never back to false.
        /// </summary>
        private bool _showTeams = false;
        private bool _showAnonymousAccessSites = false;
        private bool _showSitesWithoutGroups = false;
        private bool _showCommunicationSitesWithoutMemberships = false;
        /// <summary>
        /// When this is true, _showTeams is always true as well, because both are set in the
        /// MsTeamsOnly branch.
        /// </summary>
        private bool _showOnlyTeams = false;
        /// <summary>
        /// Read from the feature configuration. It turns on locked-site handling in
        /// RequestVirtualDelta, RemoteLinkToMapping and CreateSiteNode.
        /// </summary>
        private bool _spoSitesOptimisationEnabled = false;


        /// <summary>
        /// URL of the tenant root site, taken from the Graph root-site response. Each search page
        /// is requested through a SharePoint client for this URL.
        /// </summary>
        private Uri? _defaultSiteBaseUrl;
        /// <summary>
        /// Created in MapCloudDrive with the shared site-state cache and the HTTP cache lifetime.
        /// It runs the search queries, classifies rows and decides site visibility.
        /// </summary>
        private SPOSiteHelper? _spoSiteHelper;
        /// <summary>
        /// Holds the last full DeltaResponse. It is keyed by this class name and the applied
        /// properties, so a change in mapping properties gives a different cache setup.
        /// </summary>
        private CacheHandler<DeltaResponse>? _deltaCacheHandler;
        /// <summary>
        /// Obtained from a shared factory under the fixed name "SharedSiteState". It maps a site
        /// UniqueId to an SPOSiteState built from the site id and a locked flag.
        /// </summary>
        private IMultiItemCacheWrapper<SPOSiteState> _siteStateCache;
        
        /// <summary>
        /// Passes every dependency to the base class; the endpoint's own state stays unset until
        /// MapCloudDrive runs.
        /// </summary>
        public DynamicSharePointSitesEndpoint(
            IHttpClientFactory httpClientFactory,
            IFileDownloader downloader,
            IFileUploader uploader,
            ILogger logger,
            IConfigProvider configProvider,
            IMemoryCache memoryCache,
            IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
            IRemoteCacheService remoteCacheService
        ) : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache,
            cacheExecutionHelpers, remoteCacheService)
        {
        }

        /// <summary>
        /// Parses the defined properties and applies various class properties.
        /// </summary>
        /// <param name="properties">JSON string with the mapping properties.</param>
        /// <returns>Returns the parsed mapping properties.</returns>
        private DynamicSharePointSitesProperties SetupMappingProperties(string properties)
        {
            var mappingProperties = LoadMappingProperties(properties);
            // For example, a DeltaCacheInstanceLifetimeInSeconds of 600 gives an HTTP cache
            // lifetime of 540 seconds.
            HttpCacheLifetime = TimeSpan.FromSeconds(mappingProperties.DeltaCacheInstanceLifetimeInSeconds * 0.9);

            // A missing config provider or config counts as disabled, because the null-conditional
            // chain compared with true yields false.
            _spoSitesOptimisationEnabled = this.ConfigProvider?.GetConfig()?.FeatureDynamicSharePointSitesOptimisation == true;
            
            // The else-if makes MsTeamsOnly take precedence. If both team flags are set, only the
            // MsTeamsOnly branch runs, and it still turns _showTeams on.
            if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.MsTeamsOnly))
            {
                _showOnlyTeams = true;
                _showTeams = true;
            }
            else if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.MsTeamsSites))
            {
                _showTeams = true;
            }

            // The remaining flags are independent of each other and of the team flags, so any
            // combination can be set together.
            if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.ArchivedTeams))
            {
                _showArchivedTeams = true;
            }
            if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.AnonymousAccessSites))
            {
                _showAnonymousAccessSites = true;
            }
            if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.SitesWithoutGroup))
            {
                _showSitesWithoutGroups = true;
            }
            if (mappingProperties.AdditionalSiteTypes.HasFlag(AdditionalSiteTypes.CommunicationSitesWithoutGroup))
            {
                _showCommunicationSitesWithoutMemberships = true;
            }

            return mappingProperties;
        }
        
        /// <summary>
        /// Every mapping of this endpoint gets a read-only, case-insensitive drive whose allowed
        /// operations come from SPOPermissionHelper.AllowReadOnly.
        /// </summary>
        private DriveConfig GetDefaultDriveConfig()
        {
            return new DriveConfig
            {
                DriveFeatures = DriveFeatures.ReadOnly,
                FileSystemCaseHandling = FileSystemCaseHandling.CaseInsensitive,
                UploadExclusions = null,
                AllowedOperations = SPOPermissionHelper.AllowReadOnly()
            };
        }

        /// <summary>
        /// Both caches are created in MapCloudDrive, so this needs mapping to have run. It purges
        /// the delta cache first and then the site-state cache obtained under the shared name.
        /// </summary>
        public override async Task ClearCache()
        {
            Log?.Debug(CloudDriveContext, "Clear cache for endpoint");
            await _deltaCacheHandler!.Purge();
            await _siteStateCache!.Purge();
        }

        /// <summary>
        /// The order of steps matters here: properties and flags first, then the root site, then
        /// drive data and context URL, then both caches, and the site helper only after the
        /// site-state cache exists.
        /// </summary>
        public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
        {
            _appliedProperties = SetupMappingProperties(properties);

            var rootResponse = await GetRootSiteResponse();
            // Uses the mapping-specific failure check, unlike RunCanary, which calls the general
            // ThrowIfHttpFailed on the same request.
            await ThrowIfHttpFailedMapping(rootResponse);

            var site = JsonConvert.DeserializeObject<SharePointSite>(
                await rootResponse.Content.ReadAsStringAsync());

            // A null body, or a body without an id, cannot identify the tenant root, so mapping
            // stops with UnexpectedResponseType.
            if (string.IsNullOrEmpty(site?.Id))
            {
                throw new ProviderException(ProviderError.UnexpectedResponseType, "'GetRootSiteResponse' response is empty");
            }

            // The sync-root id and the root remote link are both derived from the Graph root site
            // id, so they stay the same for the same tenant.
            var rootId = new RemoteIdGenerator().AsSharePointSitesRootId(site.Id).GetId();
            var remoteLink = new RemoteLinkGenerator().AsSharePointSitesRootUrl(site.Id).GetRemoteLink();


            SetDriveData(PrimaryHttpClientTypes.SharePoint, site.Id);
            SetContextUrl(remoteLink);

            var deltaCacheSettings = new DriveSettingsCacheProperties(
                this.GetType().Name,
                _appliedProperties,
                _appliedProperties.ProviderCacheTypes,
                _appliedProperties.DeltaCacheInstanceLifetimeInSeconds);
            // The delta cache is created before the site-state cache. The factory on the next
            // lines blocks synchronously on ImplementCache when it has to create the shared cache.
            _deltaCacheHandler = await this.ImplementCache<DeltaResponse>(deltaCacheSettings);

            // The site-state cache uses a fixed endpoint name and no mapping properties. It also
            // gets its own per-item lifetime alongside the instance lifetime.
            var cacheItemSettings = new DriveSettingsCacheProperties(
                "SharedSiteState",
                null,
                _appliedProperties.ProviderCacheTypes,
                _appliedProperties.SiteStateCacheInstanceLifetimeInSeconds,
                _appliedProperties.SiteStateCacheItemLifetimeInSeconds);


            _siteStateCache = MultiCacheHandlerWrapperFactory.GetOrCreateSharedCache(cacheItemSettings.EndPointName,
                () => this.ImplementCache<CacheDictionary<SPOSiteState>>(cacheItemSettings).GetAwaiter().GetResult(),
                this.CloudDriveContext, Log);

            _spoSiteHelper = new SPOSiteHelper(CloudDriveContext, Log, HttpCacheLifetime, _siteStateCache, _appliedProperties.HierarchyType, _appliedProperties.CustomSiteNameAttribute, ShutdownCancellationTokenSource);

            // Only the URL of the root site is kept. RequestVirtualDelta sends its search queries
            // to this host.
            var siteUri = new SPOUrlHelper(site.WebUrl);
            _defaultSiteBaseUrl = siteUri.Url;

            // The root directory has an empty parent, the path "/" and fixed default timestamps,
            // so it looks identical in every delta.
            RootNode = new Node
            {
                Id = rootId,
                ParentId = "",
                Path = "/",
                NodeType = NodeType.Directory,
                CreatedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
                Deleted = false
            };

            // Checkout and co-authoring are turned off, matching the read-only drive
            // configuration.
            var capabilities = new CloudDriveCapabilities
            {
                CheckOutCapability = CloudDriveCheckOutCapability.None,
                CoAuthAllowed = false,
            };
            
            return new ProviderResult<EndPointMappingResult>(new EndPointMappingResult
            {
                CloudDriveContext = CloudDriveContext,
                Capabilities = capabilities,
                DriveResourceId = site.Id,
                SyncRootId = rootId,
                DriveConfig = GetDefaultDriveConfig(),
            });
        }

        /// <summary>
        /// Sends the same Graph root-site request that mapping uses. Any failure goes through
        /// ThrowIfHttpFailed; otherwise the canary reports Success.
        /// </summary>
        public override async Task<ProviderResult<ProviderError>> RunCanary()
        {
            var response = await GetRootSiteResponse();
            await ThrowIfHttpFailed(response, null, false);

            return new ProviderResult<ProviderError>(ProviderError.Success);
        }

        /// <summary>
        /// Only remote links whose endpoint type is DirectSharePointSite are accepted. Any other
        /// link, or text that isn't a remote link, is logged and rejected with InvalidInput.
        /// </summary>
        public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
        {
            var remoteLinkParser = new RemoteLinkParser(remoteLink);

            if (!remoteLinkParser.IsRemoteLink())
            {
                Log?.Error(CloudDriveContext, "Not supported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
                throw new ProviderException(ProviderError.InvalidInput, "Not supported remote link");
            }

            if (remoteLinkParser.GetEndpointType() != EndpointTypes.DirectSharePointSite)
            {
                Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'", nameof(RemoteLinkToMapping),
                    remoteLinkParser.GetEndpointType(), remoteLink);
                throw new ProviderException(ProviderError.InvalidInput, "Not supported drive type");
            }

            Log?.Debug(CloudDriveContext, "Getting mapping information for {0}", nameof(RemoteLinkToMapping), remoteLink);
            
            var driveTypeData = new CloudDriveTypeData
            {
                Type = EndpointTypes.DirectSharePointSite
            };

            // These three parameters are the url, siteId and uniqueId that CreateSiteNode put into
            // each site's remote link.
            var remoteLinkUrl = remoteLinkParser.GetParam("url");
            var remoteLinkSiteId = remoteLinkParser.GetParam("siteId");
            var remoteLinkUniqueId = remoteLinkParser.GetParam("uniqueId");

            // So that it doesn't try to hit the API when the site is locked
            if (_spoSitesOptimisationEnabled)
            {
                // The site is rebuilt from the link parameters alone, without a new search. This
                // check needs _spoSiteHelper, so mapping must have run, and a site that fails it
                // throws IsLockedSite.
                var internalSite = new InternalSharePointSite
                {
                    SiteId = remoteLinkSiteId,
                    WebUrl = remoteLinkUrl,
                    UniqueId = remoteLinkUniqueId
                };
                // Throw an error as this mapping is not valid
                if(!await _spoSiteHelper.CheckRemoteLinkSiteEligibility(GetSharepointClient(new Uri(internalSite.WebUrl)), internalSite))
                {
                    throw new ProviderException(ProviderError.IsLockedSite, "Site Locked or No Doc Libs and SubSite so showing 0 items folder"); 
                }
            }
            
            // A Flat hierarchy turns off subsites in the direct-site mapping; every other
            // hierarchy type leaves them enabled.
            var isIncludeSubSitesDisabled = _appliedProperties.HierarchyType == DynamicSPOHierarchyTypes.Flat;
            // Carries over the cache lifetimes, naming, hierarchy, compatibility and exclusion
            // settings, so the direct-site drive behaves like the dynamic listing it came from.
            driveTypeData.Properties = JsonConvert.SerializeObject(new DirectSharePointSiteProperties
            {
                DeltaCacheInstanceLifetimeInSeconds = _appliedProperties.DeltaCacheInstanceLifetimeInSeconds,
                SiteStateCacheInstanceLifetimeInSeconds = _appliedProperties.SiteStateCacheInstanceLifetimeInSeconds,
                SiteStateCacheItemLifetimeInSeconds = _appliedProperties.SiteStateCacheItemLifetimeInSeconds,
                IsIncludeSubSitesDisabled = isIncludeSubSitesDisabled,
                HierarchyType = _appliedProperties.HierarchyType,
                CustomSiteNameAttribute = _appliedProperties.CustomSiteNameAttribute,
                Url = remoteLinkUrl,
                EnableV2Compatibility = _appliedProperties.EnableV2Compatibility,
                ProviderCacheTypes = _appliedProperties.ProviderCacheTypes,
                SiteExclusions = _appliedProperties.SiteExclusions,
            });
            
            // The new mapping is attached to this endpoint's MappingId and has no deep link.
            return new ProviderResult<RemoteLinkMapping>(new RemoteLinkMapping
            {
                Mapping = new CloudDriveMapping
                {
                    ApplicationId = CloudDriveContext.ApplicationId,
                    DriveId = MappingId,
                    DriveTypeData = driveTypeData
                },
                DeepLinkId = null
            });
        }

        /// <summary>
        /// Builds a full delta of permitted sites, or returns the cached one while it is still
        /// valid. The syncRootId is copied into the response, and the incoming deltaToken is not
        /// read.
        /// </summary>
        public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId,
            string? deltaToken)
        {
            // Filtering by site state happens only when optimisation is on, the shared cache is
            // valid and it holds at least one entry.
            var useSiteStateCache = false;
            if (_spoSitesOptimisationEnabled && _siteStateCache.IsValid)
            {
                useSiteStateCache = _siteStateCache.HasKeys();
            }
            var deltaHelper = new VirtualDeltaHelper(Log, CloudDriveContext, enableV2Compatibility: _appliedProperties.EnableV2Compatibility);
            // On a cache hit, nothing is fetched. Sites now marked in the site-state cache are
            // filtered out and the result is deduplicated before it is returned.
            if (_deltaCacheHandler!.IsValid())
            {
                Log?.Debug(CloudDriveContext, "Result returned from cache");
                var deltaFromCache = _deltaCacheHandler.Retrieve()!;
                if (useSiteStateCache)
                {
                    deltaFromCache.DeltaNodes = deltaFromCache.DeltaNodes.FilterBySiteState(_siteStateCache!);
                    Log?.Debug(CloudDriveContext, "Filtered locked sites from delta response");
                }
                deltaHelper.Deduplicate(deltaFromCache);

                return new ProviderResult<DeltaResponse>(deltaFromCache);
            }

            // Each rebuild is a full delta with an empty token, and the root node is always the
            // first node in it.
            var delta = new DeltaResponse
            {
                DeltaType = DeltaType.Full,
                DeltaSyncRootId = syncRootId,
                DeltaToken = ""
            };
            delta.DeltaNodes.Add(RootNode);


            // Directory groups are loaded lazily, at most once per rebuild, and only when a site
            // still needs its team status worked out.
            var groups = new List<Group>();
            bool hasGroupsRun = false;
            
            var groupsMemberships = new List<Group>();
            
            // StartSITE Exclusions Add
            if (_appliedProperties.SiteExclusions.Any())
            {
                // Only logs the exclusions. The sites are actually excluded per row through
                // IsSPOSiteExcluded.
                Log?.Debug(CloudDriveContext,
                    "Excluding sites is not yet implemented but exclusions have been found");
                Log?.Trace(CloudDriveContext, "Excluding sites: '{0}'", nameof(RequestVirtualDelta), string.Join(", ", _appliedProperties.SiteExclusions.Select(x=>x.Url)));
            }
            // ENDSITE Exclusions Add

            // Only if we are not removing sites without memberships
            if (!_showCommunicationSitesWithoutMemberships || _showSitesWithoutGroups)
            {
                // Memberships are skipped only when communication sites without memberships are
                // shown and sites without groups are not. In that case the list stays empty, and
                // no group site gets HasGroupMembership.
                groupsMemberships = await GetGroupMemberships();
            }

            // Joined teams are fetched on every rebuild, whatever the team flags are.
            var joinedTeams = await GetTeams();

            Log?.Debug(CloudDriveContext, "Getting all SharePoint sites the user has available");
            var totalProcessedRows = 0;
            var startingRow = 0;

            List<InternalSharePointSite> spoSites = new List<InternalSharePointSite>();
            var endOfPagination = false;
            // Each page asks for 500 rows starting at startingRow. Paging ends when the processed
            // RowCount reaches TotalRows, or when a page has no sites. For example, with TotalRows
            // 1200 the pages start at 0, 500 and 1000, and the third page brings the count to
            // 1200.
            while (!endOfPagination)
            {
                // Shutdown is checked before each page and again before each row, so a long
                // listing can be abandoned partway through.
                ThrowIfShutdownRequested();
                
                var searchResults = await _spoSiteHelper!.GetSPOSitesRoot(
                    GetSharepointClient(_defaultSiteBaseUrl!),
                    500, startingRow);

                Log?.Debug(CloudDriveContext, "Retrieved {0} rows starting from {1} of {2}", nameof(RequestVirtualDelta),
                    500, startingRow,
                    searchResults?.PrimaryQueryResult?.RelevantResults?.TotalRows ?? 0);
                if (_spoSiteHelper.HasSites(searchResults))
                {
                    foreach (var searchRow in searchResults.PrimaryQueryResult.RelevantResults.Table.Rows)
                    {
                        ThrowIfShutdownRequested();
                        // Convert the SPO query item from the search result
                        var spoQueryItem = _spoSiteHelper.HydrateQueryItem(searchRow);
                        
                        // Create an empty site by default
                        var spoSite = new InternalSharePointSite();
                        
                        // Early abort check by site type
                        if (_spoSiteHelper.ExcludeSiteByType(spoQueryItem))
                        {
                            continue;
                        }


                        // UniqueId is "host,siteId,webId". It serves as the dedup key, the
                        // site-state cache key and the node Id. A row Url that isn't an absolute
                        // URI makes the Uri constructor throw.
                        spoSite.UniqueId = $"{new Uri(spoQueryItem.Url).DnsSafeHost},{spoQueryItem.SiteId},{spoQueryItem.WebId}";
                        spoSite.SiteId = spoQueryItem.SiteId;
                        spoSite.Name = spoQueryItem.Title;
                        spoSite.DisplayName = spoQueryItem.Title;
                        spoSite.WebUrl = spoQueryItem.Url;
                        spoSite.LockedState = spoQueryItem.LockedState;
                        spoSite.CustomSiteName = spoQueryItem.CustomSiteName;

                        var spoUrlHelper = new SPOUrlHelper(spoSite.WebUrl);

                        // Exclusions are matched against the site URL under the applied hierarchy
                        // type.
                        if (spoUrlHelper.IsSPOSiteExcluded(_appliedProperties.SiteExclusions, _appliedProperties.HierarchyType))
                        {
                            Log!.Trace(CloudDriveContext,
                                "Skipping site {0} as it is excluded and not in the exception list", nameof(RequestVirtualDelta), spoSite.WebUrl);
                            continue;
                        }

                        // The first site with a given UniqueId wins; later rows with the same id
                        // are skipped. The check scans every site collected so far.
                        if (spoSites.Any(x => x.UniqueId == spoSite.UniqueId))
                        {
                            Log!.Trace(CloudDriveContext,
                                "Site {0} is a duplicate of a previous calculated site", nameof(RequestVirtualDelta), spoSite.WebUrl);
                            continue;
                        }

                        // A "locked" state records the site as locked and drops it right away. An
                        // "unlocked" state records it as unlocked. Any other value, or null,
                        // leaves the cache as it is.
                        if (_spoSitesOptimisationEnabled)
                        {
                            // If we should be skipping the site, we can update the cache and skip the entire loop.
                            if (spoSite.LockedState != null && spoSite.LockedState.Equals("locked", StringComparison.OrdinalIgnoreCase))
                            {
                                Log!.Trace(CloudDriveContext, "Site '{0}' is being skipped as it is locked and cache being added", nameof(RequestVirtualDelta), spoSite.WebUrl);
                                await _siteStateCache!.AddOrUpdateItem(spoSite.UniqueId,new SPOSiteState(spoSite.SiteId, true), false);
                                continue;
                            }

                            if (spoSite.LockedState != null && spoSite.LockedState.Equals("unlocked", StringComparison.OrdinalIgnoreCase))
                            {
                                Log?.Trace(CloudDriveContext, "Updating cache for '{0}' because it is now consider unlocked due to the spo api response", nameof(RequestVirtualDelta), spoSite.WebUrl);
                                await _siteStateCache.AddOrUpdateItem(spoSite.UniqueId,
                                    new SPOSiteState(spoSite.SiteId, false), false);
                            }
                        }


                        // A TEAMCHANNEL template marks the site as a team even when it has no
                        // group.
                        if (!string.IsNullOrEmpty(spoQueryItem.WebTemplate) &&
                            spoQueryItem.WebTemplate.Equals("TEAMCHANNEL", StringComparison.InvariantCultureIgnoreCase))
                        {
                            spoSite.IsTeam = true;
                        }
                        
                        // An empty or all-zero group id counts as no group, so GroupId stays null
                        // and the checks further down treat the site as a site without a group.
                        if (!string.IsNullOrEmpty(spoQueryItem.GroupId) &&
                            spoQueryItem.GroupId != "00000000-0000-0000-0000-000000000000")
                        {
                            // As the group id is valid 
                            spoSite.GroupId = spoQueryItem.GroupId;
                            // Group ids are compared case-insensitively. A null membership list or
                            // an empty one gives false.
                            spoSite.HasGroupMembership = groupsMemberships?.Any(x =>
                                x.Id?.Equals(spoSite.GroupId, StringComparison.InvariantCultureIgnoreCase) == true) ==
                                                   true;

                            // A joined team sets the archived state and team flag and takes over
                            // the group id. Its name replaces the site title only for a root site,
                            // meaning one with no ParentLink.
                            var team = joinedTeams?.FirstOrDefault(x =>
                                x.Id?.Equals(spoQueryItem.GroupId, StringComparison.InvariantCultureIgnoreCase) ==
                                true);
                            if (team != null)
                            {
                                spoSite.IsTeamArchived = team.IsArchived;
                                spoSite.IsTeam = true;
                                spoSite.GroupId = team.Id;
                                if (spoQueryItem.ParentLink == null)
                                {
                                    // Only set the displayname to be the team name if this is a root team
                                    // This is due to us now using site titles rather than paths for naming convention
                                    spoSite.DisplayName = team.DisplayName;
                                }
                            }
                        }

                        // Only sites not yet known as teams reach this check, and only when teams
                        // are shown. A group whose provisioning options include "Team" turns the
                        // site into a team. A site without a GroupId never matches a group here.
                        if (!spoSite.IsTeam && _showTeams)
                        {
                            if (!hasGroupsRun)
                            {
                                // This uses the directory-wide group list and not the user's
                                // memberships, so a site whose group is provisioned as a team is
                                // treated as a team here.
                                groups = await GetGroups();
                                hasGroupsRun = true;
                            }

                            var group = groups?.FirstOrDefault(x =>
                                x.Id?.Equals(spoSite.GroupId, StringComparison.InvariantCultureIgnoreCase) == true);
                            if (group != null && group.ResourceProvisioningOptions?.Any(o =>
                                    string.Equals(o, "Team", StringComparison.InvariantCultureIgnoreCase)) == true)
                            {
                                if (_showTeams || _showOnlyTeams)
                                {
                                    // The group exists
                                    // and the group represents a team
                                    spoSite.IsTeam = true;
                                    spoSite.GroupId = group.Id;
                                }
                            }
                        }


                        // Skip processing for sites that are not teams when we only want to show teams

                        if (!spoSite.IsTeam && _showOnlyTeams)
                        {
                            Log!.Trace(CloudDriveContext,
                                "Skipping site {0} as we are only showing teams and this is not a team", nameof(RequestVirtualDelta),
                                spoSite.WebUrl);
                            continue;
                        }

                        // Skip processing for sites that are teams when we do not want to show teams

                        if (spoSite.IsTeam && !_showTeams)
                        {
                            Log!.Trace(CloudDriveContext,
                                "Skipping site {0} as this is a team and we are not showing teams", nameof(RequestVirtualDelta),
                                spoSite.WebUrl);
                            continue;
                        }

                        // Skip processing for archived teams when we do not want to show archived teams

                        if (spoSite.IsTeamArchived && !_showArchivedTeams)
                        {
                            Log!.Trace(CloudDriveContext,
                                "Skipping site {0} as this is a team that is archived and we are not showing teams that are archived", nameof(RequestVirtualDelta),
                                spoSite.WebUrl);
                            continue;
                        }

                        // A site without a group is kept only if one of three flags allows it.
                        // SITEPAGEPUBLISHING sites need the communication-site flag. Other sites
                        // need sites-without-groups or anonymous access. For example, with only
                        // the communication flag set, a plain site without a group is skipped.
                        if (spoSite.GroupId == null)
                        {
                            if (!_showSitesWithoutGroups &&
                                !_showCommunicationSitesWithoutMemberships &&
                                !_showAnonymousAccessSites)
                            {
                                Log!.Trace(CloudDriveContext, "Skipping site {0} as there is no unified group and we are not allowed to show sites without unified groups or communication sites without memberships or anonymous access", nameof(RequestVirtualDelta),
                                    spoSite.WebUrl);
                                continue;
                            }

                            if (!string.IsNullOrEmpty(spoQueryItem.WebTemplate) &&
                                spoQueryItem.WebTemplate.Equals("SITEPAGEPUBLISHING", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (!_showCommunicationSitesWithoutMemberships)
                                {
                                    Log!.Trace(CloudDriveContext, "Skipping site {0} as it is a communication site (type of 'sitepagepublishing') and we are not allowing communication sites without memberships", nameof(RequestVirtualDelta),
                                        spoSite.WebUrl);
                                    continue;
                                }
                            }
                            else
                            {
                                if (!_showSitesWithoutGroups && !_showAnonymousAccessSites)
                                {
                                    Log!.Trace(CloudDriveContext, "Skipping site {0} as it is not a communication site and has no group and we cannot show anonymous or sites without groups", nameof(RequestVirtualDelta),
                                        spoSite.WebUrl);
                                    continue;
                                }
                            }
                        }

                        // Does the spoSite.HasGroupMembership to spoSite.IsTeam == true, which is because just hiding all sites that do not have memberships, doesn't hide the ones that are teams (yet) so you still get
                        // the "royal tenenbaums" and other sites visible that aren't visible to the end user in a browser
                        if (spoSite.GroupId != null && !spoSite.HasGroupMembership && !_showAnonymousAccessSites && !spoSite.IsTeam)
                        {
                            Log!.Trace(CloudDriveContext, "Skipping site {0} as the user does not have a membership to the group and anonymous access is not allowed", nameof(RequestVirtualDelta),
                                spoSite.WebUrl);
                            continue;
                        }

                        // When a custom name attribute is configured, a non-empty value replaces
                        // the display name. An empty value keeps the title or team name and is
                        // logged.
                        if (!string.IsNullOrEmpty(_appliedProperties.CustomSiteNameAttribute))
                        {
                            if (!string.IsNullOrEmpty(spoQueryItem.CustomSiteName))
                            {
                                spoSite.DisplayName = spoQueryItem.CustomSiteName;
                            }
                            else
                            {
                                Log?.Info(CloudDriveContext, "Site has no value for custom site name attribute {0}: {1}", nameof(RequestVirtualDelta),
                                    _appliedProperties.CustomSiteNameAttribute, spoQueryItem.Url);
                            }
                        }
                        
                        // Only sites that passed every filter get here. Their nodes are built
                        // after paging ends.
                        spoSites.Add(spoSite);
                    }


                    // The loop adds RowCount, not 500, because a page can return fewer rows than
                    // were asked for.
                    totalProcessedRows += searchResults.PrimaryQueryResult.RelevantResults.RowCount;
                    if (totalProcessedRows >= searchResults.PrimaryQueryResult.RelevantResults.TotalRows)
                    {
                        endOfPagination = true;
                    }
                }
                else
                {
                    // Pages with no sites end paging. Sites collected on earlier pages are still
                    // turned into nodes.
                    Log?.Warning(CloudDriveContext,
                        "The search results did not return any results most likely due to the search query or because you do not have access to any SharePoint sites");
                    endOfPagination = true;
                }

                // The start offset always moves forward by 500, whatever RowCount was.
                startingRow = 500 + startingRow;
            }

            if (spoSites.Count > 0)
            {
                // Nodes are built concurrently. A site that is rejected or has no client yields
                // null and is left out of the delta.
                var nodes = await spoSites.ProcessConcurrently(async item => await CreateSiteNode(item));
                foreach (var node in nodes)
                {
                    if (node is not null)
                    {
                        delta.DeltaNodes.Add(node);
                    }
                }
            }

            deltaHelper.Deduplicate(delta);

            // Site-state changes made during this rebuild are flushed before the delta is stored.
            // Later calls within the delta cache lifetime return the stored delta.
            await _siteStateCache.Flush();
            await _deltaCacheHandler.Update(delta);
            return new ProviderResult<DeltaResponse>(delta);
        }

        /// <summary>
        /// Returns null when no SharePoint client exists for the site's host, or when
        /// ShouldShowSiteNode rejects the site. Otherwise it returns a remote-link node under the
        /// root.
        /// </summary>
        private async Task<Node?> CreateSiteNode(InternalSharePointSite spoSite)
        {
            ThrowIfShutdownRequested();
            var siteClient = TryGetSharepointClient(new Uri(spoSite.WebUrl));

            if (siteClient == null)
            {
                Log?.Debug(CloudDriveContext, "Skipping site {0} as there is no SPO client defined for it", nameof(CreateSiteNode), spoSite.WebUrl);
                return null; // One site failing isn't an issue, we log who failed though
            }

            if (!await _spoSiteHelper!.ShouldShowSiteNode(siteClient, spoSite, _spoSitesOptimisationEnabled))
                return null;
            
            var remoteLink = new RemoteLinkGenerator().AsSharePointSiteRemoteLink(spoSite.WebUrl, spoSite.SiteId, spoSite.UniqueId);

            // The path is built from the final display name, sanitised with the V2 rules when V2
            // compatibility is enabled and with the default rules otherwise.
            var path = _appliedProperties.EnableV2Compatibility ? $"/{spoSite.DisplayName.SanitisePathV2()}" : $"/{spoSite.DisplayName.SanitisePath()}";

            Log?.Trace(CloudDriveContext, "Site {0} with name {1} is permitted", nameof(CreateSiteNode), spoSite.WebUrl, path);

            return new Node
            {
                Id = spoSite.UniqueId,
                ParentId = RootNode.Id,
                Path = path,
                NodeType = NodeType.RemoteLink,
                RemoteLink = remoteLink.GetRemoteLink(),
                CreatedTime =
                    DateTimeHelpers.DateTimeToISO(
                        M365ProviderConstants.DefaultDateTimeOffset),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(
                    M365ProviderConstants.DefaultDateTimeOffset),
                Deleted = false
            };
        }


        /// <summary>
        /// Asks Graph for the ids of every group the user belongs to. With SecurityEnabledOnly set
        /// to false, the result is not limited to security groups. Each returned Group carries only
        /// its Id.
        /// </summary>
        private async Task<List<Group>> GetGroupMemberships()
        {
            var getMembershipsUrl = "v1.0/me/getMemberGroups";
            
            var secGroupsOnly = new MemberGroupsRequest()
            {
                SecurityEnabledOnly = false
            };

            var allGroupsResponse = await GraphClient.PostAsJsonAsync(HttpTelemetryCategory.CloudDrive,
                getMembershipsUrl, secGroupsOnly, this.HttpCacheLifetime, null, "Groups");

            // A 400 response has its body logged first; ThrowIfHttpFailed then deals with the
            // status.
            if (allGroupsResponse.StatusCode == HttpStatusCode.BadRequest)
            {
                Log?.Error(CloudDriveContext, "Bad request, this is most likely due to having more than 11,000 groups you are a member of. {0}", nameof(GetGroupMemberships), await allGroupsResponse.Content.ReadAsStringAsync());
            }

            await ThrowIfHttpFailed(allGroupsResponse);
            
            var allGroupsResult = JsonConvert.DeserializeObject<MemberGroupsResponse>(
                await allGroupsResponse.Content.ReadAsStringAsync()
                );

            // An empty id list gives an empty group list.
            if (allGroupsResult.Value.Count == 0)
            {
                return [];
            }

            return allGroupsResult.Value.Select(g => new Group { Id = g }).ToList();
        }

        /// <summary>
        /// Pages through every directory group, 999 per page, selecting only id and
        /// resourceProvisioningOptions. The request observes the shutdown token and logs the
        /// running count after each page.
        /// </summary>
        private async Task<List<Group>> GetGroups()
        {
            ThrowIfShutdownRequested();
            void OnItemsFetched(string url, int count)
            {
                Log!.Debug(CloudDriveContext, "GetGroups for {0} has total numbers of retrieved items till now: {1}.", nameof(GetGroups), url, count);
            }

            var (response, children) = await GraphClient.GetAllPagesAsync<Group>(HttpTelemetryCategory.CloudDrive, 
                "v1.0/groups?$select=id,resourceProvisioningOptions",ShutdownCancellationTokenSource.Token, 999, cacheLifetime:HttpCacheLifetime, pageReceivedCallback: OnItemsFetched, telemetryCategoryResourceId: "TeamGroups");

            await ThrowIfHttpFailed(response);

            Log?.Debug(CloudDriveContext, "There are {0} groups returned", nameof(GetGroups), children.Value.Count());
            return children.Value;
        }

        /// <summary>
        /// Lists the user's joined teams. A 403 on the list returns an empty list. When archived
        /// teams are hidden, each team is fetched again for its archived flag, and teams that
        /// answer 403 are dropped. Otherwise IsArchived keeps its default, and the archived filter
        /// doesn't run anyway.
        /// </summary>
        private async Task<List<Team>> GetTeams()
        {
            ThrowIfShutdownRequested();
            Log?.Debug(CloudDriveContext, "Getting all teams the user is joined to");

            var joinedTeams = new List<Team>();

            var allTeamsResponse = await GraphClient.GetAsync(HttpTelemetryCategory.CloudDrive,
                "v1.0/me/JoinedTeams?$select=id,displayname,description,isarchived", this.HttpCacheLifetime);

            // 403 is excluded from the failure check so that the next lines can handle it.
            await ThrowIfHttpFailed(allTeamsResponse, [HttpStatusCode.Forbidden]);

            // This seems to be returned when the user is not licensed for Teams, so we can't determine if the site belongs to a team or not. 
            if (allTeamsResponse.StatusCode == HttpStatusCode.Forbidden)
            {
                Log?.Info(CloudDriveContext, "The user is most likely not licenced for teams, therefore we cannot fully determine what public sites might belong to teams");
                return joinedTeams;
            }

            var allTeamsResult = JsonConvert.DeserializeObject<JoinedTeamsResponse>(
                await allTeamsResponse.Content.ReadAsStringAsync()
                )!;

            foreach (var joinedTeam in allTeamsResult.Value)
            {
                ThrowIfShutdownRequested();
                var teamNode = new Team
                {
                    Id = joinedTeam.Id,
                    DisplayName = joinedTeam.DisplayName,
                    Description = joinedTeam.Description,
                    Visibility = TeamVisibilityType.Public,
                };
                
                if (!_showArchivedTeams)
                {
                    // Excluding archived teams needs to have this call made
                    var teamResponse = await GraphClient.GetAsync(HttpTelemetryCategory.CloudDrive,
                        $"v1.0/teams/{joinedTeam.Id}?$select=isarchived", this.HttpCacheLifetime, null, joinedTeam.Id);

                    await ThrowIfHttpFailed(teamResponse, [HttpStatusCode.Forbidden]);

                    // If the user is a member of the team, however the team is a bad team then we can get a forbidden response
                    // Seems to be tied to the acceptance of the EULA within Microsoft Teams
                    if (teamResponse.StatusCode == HttpStatusCode.Forbidden)
                    {
                        Log?.Debug(CloudDriveContext,
                            "The user is joined to the team {0} ({1}) however when accessing the team the user does not have access, this is most likely a server side configuration issue with the team and user.", nameof(GetTeams), joinedTeam.Id, joinedTeam.DisplayName);
                        continue;
                    }

                    var team = JsonConvert.DeserializeObject<Team>(
                        await teamResponse.Content.ReadAsStringAsync()
                    )!;
                    teamNode.IsArchived = team.IsArchived;
                }

                joinedTeams.Add(teamNode);

                Log?.Trace(CloudDriveContext, "User is joined to the Microsoft team: {0} ({1}), Archived: {2}", nameof(GetTeams), teamNode.Id, teamNode.DisplayName, teamNode.IsArchived);
            }

            return joinedTeams;
        }

        
        /// <summary>
        /// Sends a Graph GET for the root site, selecting only id and webUrl. Exceptions are logged
        /// with the inner exception type and rethrown. A response with any status is returned for
        /// the caller to check.
        /// </summary>
        private async Task<HttpResponseMessage> GetRootSiteResponse()
        {
            const string rootUrl = "v1.0/sites/root?$select=id,weburl";

            var grapRequestMessage = new HttpRequestMessage(
                HttpMethod.Get, rootUrl);
            
            HttpResponseMessage? response;
            try
            {
                response = await GraphClient.SendAsync(HttpTelemetryCategory.CloudDriveCanary, grapRequestMessage);
            }
            catch (Exception e)
            {
                Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetRootSiteResponse),
                    (e.InnerException ?? e).GetType().Name, e.Message);
                Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetRootSiteResponse),
                    e.StackTrace);
                throw;
            }
            
            Log?.Debug(CloudDriveContext,
                "Attempted to run canary check in dynamic SharePoint Sites endpoint, status code returned was {0}", nameof(GetRootSiteResponse),
                response.StatusCode);
            return response;
        }
    }
}
