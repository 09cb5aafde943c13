/*
 * Presents the Microsoft Teams a user has joined as a read-only virtual tree: a root directory
 * with one remote-link child per team. MapCloudDrive must run first, because it loads the
 * settings, runs two Graph probe calls, builds the root node from the user's id and creates the
 * delta cache. RequestVirtualDelta reads the same fields, and ClearCache and RemoteLinkToMapping
 * also depend on fields set there. RequestVirtualDelta lists joined teams through Graph paging and
 * stores the result in that cache. RemoteLinkToMapping turns each team link back into a mapping
 * for a separate direct-team drive that inherits this endpoint's settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types.Exceptions;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using Microsoft.Extensions.Http;
using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Microsoft365.Constants;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Extensions;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.Bifrost;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Streams;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Microsoft365.Endpoints;

[HttpClientRequired]
[EndpointType(EndpointTypes.DynamicMicrosoftTeams)]
public class DynamicMicrosoftTeamsEndpoint : ConvergeMicrosoft365Endpoint<DynamicMicrosoftTeamsProperties>
{
    /// <summary>
    /// Null until MapCloudDrive builds it; every virtual delta adds it first and uses its Id as
    /// each team node's parent.
    /// </summary>
    private Node RootNode { get; set; }
    /// <summary>
    /// Holds the default until SetupMappingProperties replaces it with 90% of the configured delta
    /// cache lifetime.
    /// </summary>
    private TimeSpan HttpCacheLifetime { get; set; } = Constants.M365ProviderConstants.HttpDefaultCacheLifetime;
    /// <summary>
    /// Parsed mapping settings; they drive archived-team filtering and are copied into every child
    /// team mapping.
    /// </summary>
    private DynamicMicrosoftTeamsProperties _appliedProperties;
    /// <summary>
    /// Assigned only in MapCloudDrive, so ClearCache and RequestVirtualDelta need a completed
    /// mapping before they can use it.
    /// </summary>
    private CacheHandler<DeltaResponse> _deltaCacheHandler;

    public DynamicMicrosoftTeamsEndpoint(IHttpClientFactory httpClientFactory, IFileDownloader downloader, IFileUploader uploader, ILogger logger,
        IConfigProvider configProvider, IMemoryCache memoryCache, IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
        IRemoteCacheService remoteCacheService) : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers, remoteCacheService)
    {
    }

    private DynamicMicrosoftTeamsProperties SetupMappingProperties(string properties)
    {
        var mappingProperties = LoadMappingProperties(properties);

        // Safe http max cache life time (90 % from total lifetime). 
        HttpCacheLifetime = TimeSpan.FromSeconds(mappingProperties.DeltaCacheInstanceLifetimeInSeconds * 0.90);
            
        return mappingProperties;
    }

    private DriveConfig GetDefaultDriveConfig()
    {
        // Only read access is granted, name casing is kept as received, and no upload exclusions
        // are set.
        return new DriveConfig
        {
            DriveFeatures = DriveFeatures.AllowRead,
            FileSystemCaseHandling = FileSystemCaseHandling.KeepCase,
            UploadExclusions = null,
            AllowedOperations = SPOPermissionHelper.AllowReadOnly()
        };
    }

    private async Task<HttpResponseMessage> GetTeamPresenceResponse()
    {
        // Asks for one team id only; the probe's status code is what matters, not its body.
        var url = "v1.0/teams?$top=1&$select=id";
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        HttpResponseMessage response;
        try
        {
            response = await GraphClient.SendAsync(HttpTelemetryCategory.Canary, request);
        }
        catch (Exception e)
        {
            Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetTeamPresenceResponse),  (e.InnerException ?? e).GetType().Name, e.Message);
            Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetTeamPresenceResponse), e.StackTrace);
            
            // Rethrowing with a bare throw keeps the original stack for the caller after logging.
            throw;
        }


        // Both branches only log and return the response unchanged; whether a 403 stops anything
        // is decided by the caller's check.
        if (response.StatusCode == HttpStatusCode.Forbidden)
        {
            // Not a default team user, we want to continue anyway.
            Log?.Info(CloudDriveContext, "Attempted to run canary check in MicrosoftTeams endpoint, which returned 403 suggesting this user is not licenced for MS Teams.", nameof(GetTeamPresenceResponse));
        }
        else
        {
            Log?.Info(CloudDriveContext, "Attempted to run canary check in MicrosoftTeams endpoint, status code returned was {0}", 
                nameof(GetTeamPresenceResponse), response.StatusCode);
        }

        return response;
    }

    private async Task<HttpResponseMessage> GetMeResponse()
    {
        // Selects only the user id, which MapCloudDrive uses to derive the root id and the context
        // link.
        var url = "v1.0/me?$select=id";
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        HttpResponseMessage response;
        try
        {
            response = await GraphClient.SendAsync(HttpTelemetryCategory.Canary, request);
        }
        catch (Exception e)
        {
            Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetMeResponse),  (e.InnerException ?? e).GetType().Name, e.Message);
            Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetMeResponse), e.StackTrace);
            
            throw;
        }

        Log?.Debug(CloudDriveContext, "Attempted to run canary check in MicrosoftTeams endpoint, status code returned was {0}", 
            nameof(GetMeResponse), response.StatusCode);
         
        return response;
    }

    public override async Task ClearCache()
    {
        Log?.Debug(CloudDriveContext, "Clear cache for endpoint", nameof(ClearCache));
        // Purging forces the next RequestVirtualDelta to rebuild its listing from Graph instead of
        // returning the cached delta.
        await _deltaCacheHandler.Purge();
    }

    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        // Must come first: it sets the HTTP cache lifetime and the settings that the cache
        // properties below read.
        _appliedProperties = SetupMappingProperties(properties);

        // The team probe and the user probe are each checked before moving on, so a failed status
        // ends mapping before the root node or cache exist.
        var response = await GetTeamPresenceResponse();
        await ThrowIfHttpFailedMapping(response);

        var responseMe = await GetMeResponse();
        await ThrowIfHttpFailedMapping(responseMe);
        var graphMe = JsonConvert.DeserializeObject<MSGraphMe>(await responseMe.Content.ReadAsStringAsync());
        // The null-conditional covers both a body that deserializes to null and a user object with
        // no id.
        if (string.IsNullOrEmpty(graphMe?.Id))
        {
            throw new ProviderException(ProviderError.UnexpectedResponseType, $"'{nameof(GetMeResponse)}' response is empty");
        }
        
        // Root id and context link both come from the user id, so the same user always maps to the
        // same sync root.
        var rootId = new RemoteIdGenerator().AsMicrosoftTeamsRootId(graphMe.Id).GetId();
        var contextUrl = new RemoteLinkGenerator().AsMicrosoftTeamsRootUrl(graphMe.Id).GetRemoteLink();

        SetDriveData(PrimaryHttpClientTypes.SharePoint, "Teams");
        SetContextUrl(contextUrl);

        var cacheProps = new DriveSettingsCacheProperties(GetType().Name, _appliedProperties, _appliedProperties.ProviderCacheTypes, 
            _appliedProperties.DeltaCacheInstanceLifetimeInSeconds);
        // Cache settings combine the endpoint type name, applied properties, cache types and
        // lifetime; the handler returned is the one RequestVirtualDelta reads and updates.
        _deltaCacheHandler = await this.ImplementCache<DeltaResponse>(cacheProps, "generic");

        // Fixed path, empty parent and default timestamps make the root node the same in every
        // delta.
        RootNode = new Node()
        {
            Id = rootId,
            ParentId = "",
            Path = "/",
            NodeType = NodeType.Directory,
            CreatedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
            ModifiedTime = DateTimeHelpers.DateTimeToISO(M365ProviderConstants.DefaultDateTimeOffset),
            Deleted = false
        };

        var capabilities = new CloudDriveCapabilities
        {
            CheckOutCapability = CloudDriveCheckOutCapability.Optional,
            CoAuthAllowed = false,
        };

        // The user id becomes the drive resource id, while the derived root id is the sync root.
        return new ProviderResult<EndPointMappingResult>(new EndPointMappingResult()
        {
            CloudDriveContext = CloudDriveContext,
            Capabilities = capabilities,
            SyncRootId = rootId,
            DriveResourceId = graphMe.Id,
            DriveConfig = GetDefaultDriveConfig()
        });
    }

    public override async Task<ProviderResult<ProviderError>> RunCanary()
    {
        // Unlike mapping, the canary uses only the team probe and skips the user probe.
        var response = await GetTeamPresenceResponse();
        // The canary is not run again from inside itself, so a failed status throws directly.
        await ThrowIfHttpFailed(response, checkCanary: false);

        // If not forbidden, it might be a code != 200 (OK)
        return new ProviderResult<ProviderError>(ProviderError.Success);
    }

    /// <summary>
    /// Lists the teams the user is joined to as remote links under the root; each link maps to a
    /// DirectMicrosoftTeam drive through RemoteLinkToMapping.
    /// </summary>
    public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken)
    {
        var deltaHelper = new VirtualDeltaHelper(Log, CloudDriveContext, false);
        // A valid cache short-circuits the Graph call; the cached delta is still deduplicated
        // before it is returned.
        if (_deltaCacheHandler.IsValid())
        {
            Log?.Debug(CloudDriveContext, "Result returned from cache", nameof(RequestVirtualDelta));
            var cachedResult = _deltaCacheHandler.Retrieve();
            deltaHelper.Deduplicate(cachedResult);
            return new ProviderResult<DeltaResponse>(cachedResult);
        }

        // The incoming delta token is not consulted; each rebuild is a full listing with an empty
        // token.
        var delta = new DeltaResponse
        {
            DeltaType = DeltaType.Full,
            DeltaSyncRootId = syncRootId,
            DeltaToken = string.Empty
        };
        // Adding the root first lets the team nodes that follow point at a parent present in the
        // same delta.
        delta.DeltaNodes.Add(RootNode);

        // Paging is followed to collect every joined team; the select list holds just the fields
        // read below, and pages are HTTP-cached for HttpCacheLifetime.
        var (response, teams) = await GraphClient.GetAllPagesAsync<Team>(HttpTelemetryCategory.CloudDrive,
            "v1.0/me/joinedTeams?$select=id,displayName,description,isArchived,createdDateTime", ShutdownCancellationTokenSource.Token,
            cacheLifetime: HttpCacheLifetime);
        await ThrowIfHttpFailed(response);

        foreach (var team in teams.Value)
        {
            // Checked per team so a shutdown can stop a long listing part-way.
            ThrowIfShutdownRequested();
            // With the setting off, three teams with one archived yield the root plus two team
            // nodes.
            if (team.IsArchived && !_appliedProperties.IsShowArchivedTeamsEnabled)
            {
                Log?.Debug(CloudDriveContext, "The team {0} ({1}) is archived and will not be shown as the settings is configured not to", nameof(RequestVirtualDelta), team.Id, team.DisplayName);
                continue;
            }

            // A missing creation date falls back to the default offset; a non-empty value that
            // cannot be parsed makes DateTimeOffset.Parse throw.
            var createdTime = string.IsNullOrEmpty(team.CreatedDateTime) ? M365ProviderConstants.DefaultDateTimeOffset : DateTimeOffset.Parse(team.CreatedDateTime);
            // Each team sits directly under the root at its sanitised display name, and its remote
            // link carries the team id that RemoteLinkToMapping reads back as the "teamId"
            // parameter.
            delta.DeltaNodes.Add(new Node
            {
                Id = team.Id,
                ParentId = RootNode.Id,
                Path = $"/{team.DisplayName.SanitisePath()}",
                NodeType = NodeType.RemoteLink,
                RemoteLink = new RemoteLinkGenerator().AsMicrosoftTeamRemoteLink(team.Id).GetRemoteLink(),
                CreatedTime = createdTime.DateTimeToISO(),
                ModifiedTime = createdTime.DateTimeToISO(),
                Deleted = false
            });
        }

        // Deduplication runs before the update, so the cache holds the deduplicated delta.
        deltaHelper.Deduplicate(delta);
        await _deltaCacheHandler.Update(delta);
        return new ProviderResult<DeltaResponse>(delta);
    }

    public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
    {
        var parser = new RemoteLinkParser(remoteLink);

        // Links that do not parse as remote links, or that name another endpoint type, are logged
        // and rejected as invalid input.
        if (!parser.IsRemoteLink())
        {
            Log?.Error(CloudDriveContext, "Not supported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
            throw new ProviderException(ProviderError.InvalidInput, "Not supported remote link");
        }

        if (parser.GetEndpointType() != EndpointTypes.DynamicMicrosoftTeams)
        {
            Log?.Error(CloudDriveContext, "Not supported drive type {0} is requested by remote link '{1}'", nameof(RemoteLinkToMapping), parser.GetEndpointType(), remoteLink);
            throw new ProviderException(ProviderError.InvalidInput, "Not supported drive type");
        }

        Log?.Debug(CloudDriveContext, "Getting mapping information for {0}", nameof(RemoteLinkToMapping), remoteLink);

        // The link resolves to a separate direct-team drive rather than to content of this
        // endpoint.
        var cloudTypeData =
            new CloudDriveTypeData
            {
                Type = EndpointTypes.DirectMicrosoftTeam,
            };

        // The team id is taken from the link as it is; this method does not look the team up.
        var teamId = parser.GetParam("teamId");
        // The child inherits cache, icon and site settings, and this endpoint's archived-teams
        // flag becomes the child's archived-channels flag.
        cloudTypeData.Properties = JsonConvert.SerializeObject(new DirectMicrosoftTeamProperties
        {
            TeamId = teamId,
            DeltaCacheInstanceLifetimeInSeconds = _appliedProperties.DeltaCacheInstanceLifetimeInSeconds,
            IsMsIconsDisabled = _appliedProperties.IsMsIconsDisabled,
            ProviderCacheTypes =  _appliedProperties.ProviderCacheTypes,
            IsShowArchivedChannelsEnabled =  _appliedProperties.IsShowArchivedTeamsEnabled,
            SiteExclusions = _appliedProperties.SiteExclusions
        });

        // The drive id is this endpoint's own mapping id, and no deep link is set.
        var returnValue = new RemoteLinkMapping
        {
            Mapping = new CloudDriveMapping
            {
                ApplicationId = CloudDriveContext.ApplicationId,
                DriveId = MappingId,
                DriveTypeData = cloudTypeData
            },
            DeepLinkId = null,
        };

        // Nothing in this method awaits, so the result is wrapped in a completed task.
        return await Task.FromResult(new ProviderResult<RemoteLinkMapping>(returnValue));
    }
}
