using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Microsoft365.Constants;
using Lanlalor.Providers.Microsoft365.Enums;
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
using Newtonsoft.Json;
using System.Net;
using Nets = System.Net;

namespace Lanlalor.Providers.Microsoft365.Endpoints
{

    /// <summary>
    /// Read-only team endpoint: each channel the user can reach is shown as a folder under one
    /// virtual root, and mapping a channel hands it over to a document library endpoint.
    /// </summary>
    [HttpClientRequired]
    [EndpointType(EndpointTypes.DirectMicrosoftTeam)]
    public class DirectMicrosoftTeamEndpoint(
    IHttpClientFactory httpClientFactory,
    IFileDownloader downloader,
    IFileUploader uploader,
    ILogger logger,
    IConfigProvider configProvider,
    IMemoryCache memoryCache,
    IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
    IRemoteCacheService remoteCacheService) : ConvergeMicrosoft365Endpoint<DirectMicrosoftTeamProperties>(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers, remoteCacheService)
    {
        /// <summary>
        /// This is set only by MapCloudDrive; RequestVirtualDelta dereferences it, so mapping must
        /// run first.
        /// </summary>
        private Node RootNode { get; set; }
        private DirectMicrosoftTeamProperties _appliedProperties;
        private TimeSpan _httpCacheLifetime;
        /// <summary>
        /// Assigned at the end of MapCloudDrive; ClearCache and RequestVirtualDelta call it without
        /// a null check, so calling them before mapping throws.
        /// </summary>
        private CacheHandler<DeltaResponse> _deltaCacheHandler;

        /// <summary>
        /// This is a microsoft teams endpoint, but the underlying properties are
        /// now going to be feed down from LanlaLor-BifrostMicrsoft365MicrosoftTeamProperties and mapped into this endpoint
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        /// <exception cref="ProviderException"></exception>
        private DirectMicrosoftTeamProperties SetupMappingProperties(string properties)
        {
            // Parses the mapped properties and rejects an empty TeamId. It also fixes the HTTP
            // cache lifetime as a share of the delta cache lifetime.
            DirectMicrosoftTeamProperties mapProperties = LoadMappingProperties(properties);

            //Validation
            if (string.IsNullOrEmpty(mapProperties.TeamId))
            {
                Log?.Error(CloudDriveContext, "Not supported team id '{0}'", nameof(SetupMappingProperties), mapProperties.TeamId);
                throw new ProviderException(ProviderError.InvalidData, "Invalid team id");
            }

            // The HTTP cache is kept at 90% of the delta cache lifetime, so a cached channel list
            // expires before the delta built from it. For example, 300 seconds gives 270 seconds.
            _httpCacheLifetime = TimeSpan.FromSeconds(mapProperties.DeltaCacheInstanceLifetimeInSeconds * 0.9);

            return mapProperties;
        }

        private DriveConfig GetDefaultDriveConfig()
        {
            // Features beyond partial content are off, and the allowed operations come from the
            // read-only helper; the channel folders are only a listing.
            return new DriveConfig()
            {
                DriveFeatures = DriveFeatures.UsePartialContent,
                FileSystemCaseHandling = FileSystemCaseHandling.OperatingSystemDefined,
                UploadExclusions = null,
                /*
                 * This should then be read only, no write or share
                 */
                AllowedOperations = SPOPermissionHelper.AllowReadOnly(),

            };
        }

        /// <summary>
        /// A cheap request for the current user that serves both as the canary and as the source of
        /// the user id in MapCloudDrive. It is never cached.
        /// </summary>
        private async Task<HttpResponseMessage> GetMeResponse()
        {
            string RequestURI = "v1.0/me?$select=id";
            HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, RequestURI);

            HttpResponseMessage rawResp;
            try
            {
                rawResp = await GraphClient.SendAsync(
                    HttpTelemetryCategory.RequestMe,
                    httpRequestMessage,
                    cacheLifetime: default,
                    cacheSession: default,
                    telemetryCategoryResourceId: default
                );
            }
            catch (Exception ex)
            {
                // Only the exception type and message are logged at debug level; the stack trace
                // goes to trace. The exception is rethrown so that callers decide the outcome.
                Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetMeResponse), (ex.InnerException ?? ex).GetType().Name, ex.Message);
                Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetMeResponse), ex.StackTrace);
                throw;
            }

            Log?.Debug(CloudDriveContext, "Attempted to run canary check in Microsoft Teams endpoint, status code returned was {0}", nameof(GetMeResponse), rawResp.StatusCode);

            return rawResp;
        }

        /// <summary>
        /// This is a direct endpoint, so we need to clear any caches
        /// assigned to the provider
        /// </summary>
        /// <returns></returns>
        public override async Task ClearCache()
        {
            Log?.Debug(CloudDriveContext, "Clear cache for endpoint", nameof(ClearCache));
            // Only the delta cache is purged here; HTTP responses cached through the
            // _httpCacheLifetime path are not touched.
            await _deltaCacheHandler.Purge();
        }
        public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
        {
            // This must come first, because the later steps read TeamId and the cache lifetimes
            // from _appliedProperties.
            _appliedProperties = SetupMappingProperties(properties);

            /*
             * this is part of the startup, so if it fails we need to break immediately
             * we use this to get the current user to create a SystemGeneratedSyncRootId
             */
            HttpResponseMessage response = await GetMeResponse();
            // A failed user lookup fails the whole mapping, since the sync root id cannot be built
            // without the user id.
            await ThrowIfHttpFailedMapping(response);

            MSGraphMe me = JsonConvert.DeserializeObject<MSGraphMe>(await response.Content.ReadAsStringAsync());
            if (string.IsNullOrEmpty(me?.Id))
            {
                throw new ProviderException(ProviderError.InvalidOperation, $"'{nameof(GetMeResponse)}' response is empty");
            }

            // The root id is derived from both user and team, so different users mapping the same
            // team get separate sync roots and separate cache keys.
            string syncRootId = new RemoteIdGenerator().AsMicrosoftTeamChannelsRootId(me.Id, _appliedProperties.TeamId).GetId();
            string contextUrl = new RemoteLinkGenerator().AsMicrosoftTeamChannelsRootUrl(me.Id, _appliedProperties.TeamId).GetRemoteLink();

            SetDriveData(
    PrimaryHttpClientTypes.SharePoint,
           _appliedProperties.TeamId
            );

            SetContextUrl(contextUrl);

            // The root uses the default timestamp for its created and modified times, so its
            // metadata does not change between deltas.
            RootNode = new Node()
            {
                Id = syncRootId,
                ParentId = "",
                Path = "/",
                NodeType = NodeType.Directory,
                CreatedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
                ModifiedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
                Deleted = false
            };

            CloudDriveCapabilities capabilities = new CloudDriveCapabilities()
            {
                CheckOutCapability = CloudDriveCheckOutCapability.None,
                CoAuthAllowed = false
            };

            EndPointMappingResult result = new EndPointMappingResult()
            {
                CloudDriveContext = CloudDriveContext,
                Capabilities = capabilities,
                SyncRootId = syncRootId,
                DriveResourceId = _appliedProperties.TeamId,
                DriveConfig = GetDefaultDriveConfig()
            };

            DriveSettingsCacheProperties settingsCacheProperties = new DriveSettingsCacheProperties(GetType().Name, _appliedProperties, _appliedProperties.ProviderCacheTypes, _appliedProperties.DeltaCacheInstanceLifetimeInSeconds);
            // The cache key is a hash of the sync root id, sanitised for use as a path, so each
            // user and team pair gets its own delta cache.
            _deltaCacheHandler = await this.ImplementCache<DeltaResponse>(settingsCacheProperties, syncRootId.GetHashString().SanitisePath());

            return new ProviderResult<EndPointMappingResult>(result);
        }

        public override async Task<ProviderResult<ProviderError>> RunCanary()
        {
            HttpResponseMessage response = await GetMeResponse();
            // Unlike mapping, this uses ThrowIfHttpFailed, so failures surface as ordinary errors
            // instead of mapping errors.
            await ThrowIfHttpFailed(response);
            return new ProviderResult<ProviderError>(ProviderError.Success);
        }

        /// <summary>
        /// This is held here for backwards compat temporarily
        /// but the quantity of edge cases on mapping by remote link is still ongoing
        /// and probably will never be complete, which is why we now have external mapping
        /// that is tagged onto the BMCD. Leaving it here until we can remove it.
        /// </summary>
        /// <param name="remoteLink"></param>
        /// <returns></returns>
        /// <exception cref="ProviderException"></exception>
        public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
        {
            RemoteLinkParser remoteLinkParser = new RemoteLinkParser(remoteLink);

            if (!remoteLinkParser.IsRemoteLink())
            {
                Log?.Error(CloudDriveContext, "Not supported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
                throw new ProviderException(ProviderError.InvalidData, "Not supported remote link");
            }

            if (remoteLinkParser.GetEndpointType() != EndpointTypes.DirectMicrosoftTeam)
            {
                Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'", nameof(RemoteLinkToMapping), remoteLinkParser.GetEndpointType(), remoteLink);
                throw new ProviderException(ProviderError.InvalidData, "Not supported drive type");
            }

            Log?.Debug(CloudDriveContext, "Getting mapping information for {0}", nameof(RemoteLinkToMapping), remoteLink);

            string channelId = remoteLinkParser.GetParam("channelId");
            string teamId = remoteLinkParser.GetParam("teamId");
            // If membershipType is missing from the link, the channel is treated as Standard.
            MembershipTypes membershipType = remoteLinkParser.GetParamAsEnum<MembershipTypes>("membershipType", MembershipTypes.Standard);
            FilesFolder filesFolder = null;

            /*
             * This first attempt is a double check that the webUrl we are supposed to retrieve
             * can receive a forbidden response because of how the backend routes request
             * (usually via EU for every graph call coupled with a hosting region):
             * 
             * At the time of bifrost writing we found this inconsistent behaviour, which for contention
             * has the following mitigations:
             * 1. Privately retrieved teams/channels and subsequently each document library's webUrl is FINE via the v1 endpoints
             * 2. Publically retrieved teams/channels and subsequently for each document library's webUrl is NOT via the v1 endpoints,
             * therefore retreival via the graph v1 endpoint means in certain circumstances we would get a 403
             * (https://learn.microsoft.com/en-us/graph/api/filesfolder-get?view=graph-rest-1.0)
             * 
             * Therefore we fall back to the beta endpoint to return webUrl only when the v1 endpoint answers with forbidden or not found
             */
            HttpResponseMessage response = await GraphClient.GetAsync(
                HttpTelemetryCategory.RequestMe,
                $"v1.0/teams/{teamId}/channels/{channelId}/filesFolder?$select=weburl,id");
            // Forbidden and NotFound are let through here instead of thrown, because both are
            // handled below by retrying against the beta channel endpoint; any other failure
            // status still aborts the mapping.
            await ThrowIfHttpFailed(response, new List<HttpStatusCode> { HttpStatusCode.Forbidden, HttpStatusCode.NotFound }, true);

            /*
             * pitstop: in this edge case error we are receiving a forbidden error from the v1 endpoint
             * because of the above-mentioned case 
             * of tenants hosted outside the EU with the send route via the
             * MS Graph EU dependency.
             * 
             * This might impact upon the external mapping if this fails, but in
             * theory the external mapping should call the beta endpoint first
             * which types as above will receive a webUrl until instructed otherwise
             */
            bool shouldCallBetaWebUrl = false;
            // A Forbidden from the v1 filesFolder call is treated as the regional routing case, so
            // the link is resolved through the beta channel resource, which still returns
            // FilesFolderWebUrl.
            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                Log.Info(CloudDriveContext, "Forbidden on the drive indicates it is possibly in another Multi-Geo region and is affected by a known Microsoft routing bug. Using beta endpoint to return WebUrl", nameof(RemoteLinkToMapping));

                response = await GraphClient.GetAsync(
                    HttpTelemetryCategory.BetaWebUrlForDriveOnMultiGeoTenant,
                    $"beta/teams/{teamId}/channels/{channelId}?$select=FilesFolderWebUrl");

                shouldCallBetaWebUrl = true;
            }

            /*
             * pitstop: a not found from the v1 endpoint indicates the document library
             * is not created or initialised for this team, so the beta endpoint is used as well
             */
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                Log.Info(CloudDriveContext, "Not found on the drive indicates the document library is not created or initialised for this team. Using beta endpoint to return WebUrl", nameof(RemoteLinkToMapping));

                response = await GraphClient.GetAsync(
                    HttpTelemetryCategory.BetaWebUrlForDriveOnMultiGeoTenant,
                    $"beta/teams/{teamId}/channels/{channelId}?$select=FilesFolderWebUrl");

                shouldCallBetaWebUrl = true;
            }

            // Only the v1 path returns a FilesFolder body directly; the beta path returns a
            // Channel, whose web URL has to be turned back into a drive and item id below.
            if (shouldCallBetaWebUrl is false)
            {
                string jsonResult = await response.Content.ReadAsStringAsync();
                filesFolder = JsonConvert.DeserializeObject<FilesFolder>(jsonResult);
            }
            else
            {
                /*
                 * pitstop: if we got to here this means the v1 endpoint has failed in one of the
                 * edge cases as mentioned above, and so we need to use the beta endpoint to
                 * return a WebUrl which is accessible again due to the affected cases mentioned, 
                 * which then means we will construct our own FilesFolder object and return it
                 * where data further down the line needing to be in there will be garunteed.
                 * This theoretically would affect sites regardless if they are microsoft private or public,
                 * and the sites themselves themselves affected by these routing issues, would in fact then be
                 * "Not accessible" by hitting the microsoft graph v1 endpoint
                 * This due to this backend routing issue (documented above), means the v1 endpoint
                 * will according to contract refuse to acknowledge this sync root is present and accessible
                 * however will next throw a 404 for subsequent usage.
                 * Using the v1.0 endpoint is required for single sign on suitability/sign-in page ui
                 * but for discovery and mapping we should for the time being in-case use the beta endpoint still
                 * as otherwise any request would again fault with a 403.
                 */

                string jsonResult = await response.Content.ReadAsStringAsync();
                Channel channel = JsonConvert.DeserializeObject<Channel>(jsonResult);
                SPOUrlHelper spoBetaUrlHelper = new SPOUrlHelper(channel.FilesFolderWebUrl);

                string folderPath = string.Empty;
                // For non-shared channels the beta URL points below the library root, so the last
                // folder is kept as the item path inside the drive and the URL is cut back to the
                // library, so it can match a drive WebUrl. Shared channels keep an empty
                // folderPath, so the root query below targets the drive root.
                if (membershipType != MembershipTypes.Shared)
                {
                    folderPath = spoBetaUrlHelper.GetLastFolder();
                    string revertedWebUrl = spoBetaUrlHelper.GetDocumentLibraryUrlWithDeepLink(spoBetaUrlHelper.GetLastFolder());
                    spoBetaUrlHelper.SetUrl(revertedWebUrl);
                }
                /*
                 * this configuration file contains drives and document libraries for this team.
                 * We know that:
                 * * The document library webUrl should match a driveItem within this configuration
                 * * MS Graph does not provide this mapping because of the backend routing issue
                 */
                ThrowIfShutdownRequested();
                // A single page of up to 999 drives is requested, so a site with more libraries
                // than that could leave the matching drive off the page and end with "cannot be
                // found" below.
                HttpRequestMessage retrieveConfigurationDrivesAndDocLibrariesForTeamSite = new HttpRequestMessage(HttpMethod.Get, $"{spoBetaUrlHelper.GetSitePathFromDocumentLibraryUrl()}/_api/v2.0/drives?$select=Id,WebUrl&$top={999}");

                HttpResponseMessage documentLibrariesForTeamSiteResponse = await GetSharepointClient(spoBetaUrlHelper.Url).SendAsync(HttpTelemetryCategory.FetchDocumentLibrariesViaConfiguration, retrieveConfigurationDrivesAndDocLibrariesForTeamSite);

                /*
                 * if aggregate that is the configuration/drives/documentLibrary to the team request (this is page 1) fails
                 * then we  have an issue in discovery we should finish straight away
                 */
                await ThrowIfHttpFailed(documentLibrariesForTeamSiteResponse, new List<HttpStatusCode> { HttpStatusCode.Forbidden, HttpStatusCode.Locked }, true);

                if (documentLibrariesForTeamSiteResponse.StatusCode == HttpStatusCode.Forbidden ||
                    documentLibrariesForTeamSiteResponse.StatusCode == HttpStatusCode.Locked)
                {
                    Log.Info(CloudDriveContext, "{0} when trying to get the drives and document libraries for the team channel", nameof(RemoteLinkToMapping), documentLibrariesForTeamSiteResponse.StatusCode);
                    Log.Warning(CloudDriveContext, "Unable to get the webUrl for the team site {0} channel {1} as it is not accessible ({2})", default, teamId, channelId, documentLibrariesForTeamSiteResponse.StatusCode);
                    throw new ProviderException(ProviderError.FilePermission, "The document library for the team channel is not accessible");
                }

                /*
                 * if this is successful we know the user is in the site and has permissions to up the " graph _api/v2.0/drives?$select=createdBy, id, lastModifiedDateTime, name, webUrl) endpoint
                 * and so we know the document library it is sitting in, bu we now need to filter
                 */
                DriveList driveList = JsonConvert.DeserializeObject<DriveList>(await documentLibrariesForTeamSiteResponse.Content.ReadAsStringAsync());

                // The match is an exact, case-insensitive comparison against the library URL built
                // above; if nothing matches, filesFolder stays null and the WebUrl check further
                // down throws.
                Drive drive = driveList?.Value?.FirstOrDefault(x => x.WebUrl?.Equals(spoBetaUrlHelper.Url.AbsoluteUri, StringComparison.OrdinalIgnoreCase) ?? false);

                /*
                 * if we find our document library we will issue another root query on the drive with the path
                 * which will return an iniitialised driveItem which we can use to prepare the filesFolder reference
                 */
                if (drive is not null)
                {
                    ThrowIfShutdownRequested();
                    // The helper is pointed back at the full channel URL because the FilesFolder
                    // built below must carry the channel's own web URL, not the trimmed library
                    // URL used for matching.
                    spoBetaUrlHelper.SetUrl(channel.FilesFolderWebUrl);
                    HttpRequestMessage retrieveConfigurationDrivesAndDocLibrariesDriveRootForSite = new HttpRequestMessage(HttpMethod.Get, $"{spoBetaUrlHelper.GetSitePathFromDocumentLibraryUrl()}/_api/v2.0/drives/{drive.Id}/root:/{folderPath}?$select=id");

                    HttpResponseMessage retrieveConfigurationDrivesAndDocLibrariesDriveRootForSiteResponse = await GetSharepointClient(spoBetaUrlHelper.Url)
                        .SendAsync(HttpTelemetryCategory.RequestMe, retrieveConfigurationDrivesAndDocLibrariesDriveRootForSite, telemetryCategoryResourceId: drive.Id);

                    /*
                     * This really needs to fail, we have verified this drive should at least contain the driveItem
                     */
                    await ThrowIfHttpFailed(retrieveConfigurationDrivesAndDocLibrariesDriveRootForSiteResponse);

                    DriveItem driveItem = JsonConvert.DeserializeObject<DriveItem>(await retrieveConfigurationDrivesAndDocLibrariesDriveRootForSiteResponse.Content.ReadAsStringAsync());
                    filesFolder = new FilesFolder
                    {
                        WebUrl = spoBetaUrlHelper.GetEncodedUrl(),
                        Id = driveItem.Id
                    };
                }
            }

            // This guard covers all three outcomes: an empty v1 body, a beta path where no drive
            // matched, and an item with no URL. Each one ends as InvalidOperation.
            if (string.IsNullOrEmpty(filesFolder?.WebUrl))
            {
                Log.Warning(CloudDriveContext, "Unable to get the webUrl for the team site {0} channel {1}", default, teamId, channelId);
                throw new ProviderException(ProviderError.InvalidOperation, "The document library for the team cannot be found");
            }

            string url = null;
            SPOUrlHelper helper = new SPOUrlHelper(filesFolder.WebUrl);

            /*
             * Shared membership types will have URLS' with slugs that containing the sub-paths (/sites/test/Shared%20Documents/fileName.txt)
             * which we need to remove, however private - which the microsoft graph does not support this in its configuration - will
             * already be at the folder root /sites/test/Shared%20Documents)
             */ 
            if (membershipType == MembershipTypes.Shared)
            {
                url = filesFolder.WebUrl;
            }

            /*
             * All other types, due to limitations now in graph version 1 will return the url of the
             * modern page, for data providers we need the actual folder path on
             * the actual doc library so we will remove any extension meta that has been added for channel
             * filters
             */
            else
            {
                // A private channel whose URL has exactly four segments is taken to be the library
                // root already, so trimming a last folder from it would remove part of the library
                // path.
                if(membershipType == MembershipTypes.Private && helper.GetSegementCount() == 4)
                {
                    Log?.Trace(CloudDriveContext, "Channel is modern private, meaning the url does not need manipulating for the removal of sub folder", nameof(RemoteLinkToMapping));
                    url = filesFolder.WebUrl;
                }
                else
                {
                    // This trims the last path segment, such as a channel folder, from the URL so
                    // the mapping points at the document library, with that folder passed on as
                    // the deep link.
                    url = helper.GetDocumentLibraryUrlWithDeepLink(helper.GetLastFolder());
                }
            }

            // The team link is remapped onto a plain document library endpoint, with the channel
            // folder's item id as the sub-tree root, so later syncing does not go through this
            // endpoint.
            DirectSharePointDocumentLibraryProperties mapProperties = new DirectSharePointDocumentLibraryProperties
            {
                SubTreeRootId = filesFolder.Id,
                Url = url,
            };

            return new ProviderResult<RemoteLinkMapping>(new RemoteLinkMapping
            {
                Mapping = new CloudDriveMapping
                {
                    ApplicationId = CloudDriveContext.ApplicationId,
                    DriveId = MappingId,
                    DriveTypeData = new CloudDriveTypeData
                    {
                        Type = EndpointTypes.DirectSharePointDocumentLibrary,
                        Properties = JsonConvert.SerializeObject(mapProperties)
                    }
                },
                DeepLinkId = filesFolder.Id
            });
        }

        public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken)
        {
            VirtualDeltaHelper deltaHelper = new VirtualDeltaHelper(Log, CloudDriveContext, false);
            // A valid cached delta is returned in place of a fresh one; it is deduplicated again
            // before being returned.
            if (_deltaCacheHandler.IsValid())
            {
                Log?.Debug(CloudDriveContext, "Result returned from cache", nameof(RequestVirtualDelta));
                DeltaResponse cachedResult = _deltaCacheHandler.Retrieve();
                deltaHelper.Deduplicate(cachedResult);
                return new ProviderResult<DeltaResponse>(cachedResult);
            }

            // Each delta is a full Initial listing with an empty token, so callers always replace
            // the whole tree instead of applying changes.
            DeltaResponse delta = new DeltaResponse
            {
                DeltaType = DeltaType.Full,
                DeltaSyncRootId = syncRootId,
                DeltaToken = string.Empty
            };

            // The root node is added first, so every channel node can refer to it as its ParentId.
            delta.DeltaNodes.Add(RootNode);

            bool hasSiteExclusions = _appliedProperties.SiteExclusions.Any();
            if (hasSiteExclusions)
            {
                Log?.Debug(CloudDriveContext, "Found site exclusions to apply", nameof(RequestVirtualDelta));
                Log?.Trace(CloudDriveContext, "Excluding sites: '{0}'", nameof(RequestVirtualDelta), string.Join(", ", _appliedProperties.SiteExclusions.Select(x => x.Url)));
            }

            Log?.Debug(CloudDriveContext, "Getting all channels for the team {0} that the user has access to", nameof(RequestVirtualDelta), _appliedProperties.TeamId);

            // this allchannels endpoint is beta, posibly not to change: https://learn.microsoft.com/en-us/graph/api/team-list-channels?view=graph-rest-beta&tabs=http
            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, $"beta/teams/{_appliedProperties.TeamId}/allchannels?$select=Id,DisplayName,CreatedDateTime,MembershipType,IsArchived,filesFolderWebUrl");
            // This header asks Graph to include enum members it would otherwise hide, such as
            // newer membership types, in the MembershipType field.
            requestMessage.Headers.Add("Prefer", "include-unknown-enum-members");

            HttpResponseMessage allChannelsResponse = await GraphClient.SendAsync(
                HttpTelemetryCategory.DeltaChannels,
                requestMessage,
                cacheLifetime: _httpCacheLifetime,
                cacheSession: default,
                telemetryCategoryResourceId: default);

            await ThrowIfHttpFailed(allChannelsResponse);

            foreach (Channel channel in JsonConvert.DeserializeObject<ChannelsResponse<Channel>>(await allChannelsResponse.Content.ReadAsStringAsync()).Value)
            {
                ThrowIfShutdownRequested();
                // An empty FilesFolderWebUrl is taken to mean no access, and the channel is
                // skipped instead of failing the listing.
                if (string.IsNullOrEmpty(channel.FilesFolderWebUrl))
                {
                    Log?.Debug(CloudDriveContext, "Team {0} does not have a valid fileFolder web url for channel '{1}' which suggests the user does not have access so skipping", nameof(RequestVirtualDelta), _appliedProperties.TeamId, channel.DisplayName);
                    continue;
                }

                if (hasSiteExclusions)
                {
                    // Exclusions are always checked with the Standard membership type, whatever
                    // the channel's actual type.
                    if (new SPOUrlHelper(channel.FilesFolderWebUrl).IsMSTeamsExcluded(_appliedProperties.SiteExclusions, MembershipTypes.Standard))
                    {
                        Log?.Trace(CloudDriveContext, "Channel with URL {0} is excluded", nameof(RequestVirtualDelta), channel.FilesFolderWebUrl);
                        continue;
                    }
                }

                if (channel.IsArchived && !_appliedProperties.IsShowArchivedChannelsEnabled)
                {
                    Log?.Debug(CloudDriveContext, "The channel {0} ({1}) is archived for team {2} and will not be shown as the settings is configured not to", nameof(RequestVirtualDelta), channel.Id, channel.DisplayName, _appliedProperties.TeamId);
                    continue;
                }

                RemoteLinkGenerator remoteLinkGenerator = new RemoteLinkGenerator().AsMicrosoftTeamChannelRemoteLink(
                        _appliedProperties.TeamId,
                    channel.Id,
                    channel.MembershipType.ToString());

                // Channel ids become node ids directly. Modified time repeats the creation time,
                // because the channel list returns no modified date. DateTimeOffset.Parse throws
                // on a missing or malformed date.
                Node node = new Node
                {
                    Id = channel.Id,
                    ParentId = RootNode.Id,
                    Path = $"/{channel.DisplayName.SanitisePath()}",
                    NodeType = NodeType.RemoteLink,
                    RemoteLink = remoteLinkGenerator?.GetRemoteLink(),
                    CreatedTime = DateTimeOffset.Parse(channel.CreatedDateTime).DateTimeToISO(),
                    ModifiedTime = DateTimeOffset.Parse(channel.CreatedDateTime).DateTimeToISO(),
                    Deleted = false
                };

                delta.DeltaNodes.Add(node);
            }

            deltaHelper.Deduplicate(delta);
            // The delta is cached only after deduplication, so cache hits return the same node set
            // as a fresh build.
            await _deltaCacheHandler.Update(delta);
            return new ProviderResult<DeltaResponse>(delta);
        }
    }
}
