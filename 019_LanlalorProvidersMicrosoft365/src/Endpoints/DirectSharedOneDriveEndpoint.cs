/*
 * Maps a sync endpoint onto another user's drive through Microsoft Graph, and reports the root
 * item, URL and drive settings to sync. The drive is addressed either by the user's email or by a
 * Graph base path from the properties. MapCloudDrive validates and stores the properties, fetches
 * the drive with the canary GET, and looks up the SharePoint user id. It then records the Graph
 * prefix and SharePoint ids through SetDriveData and narrows the root for a sub-tree id or a
 * deep-link path. The request builder reads the stored properties, so MapCloudDrive must run
 * before RunCanary.
 */
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.Bifrost;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace Lanlalor.Providers.Microsoft365.Endpoints;

/// <summary>
/// Represents a SharePoint Shared CloudDrive endpoint that interacts with Microsoft Graph.
/// </summary>
[HttpClientRequired]
[EndpointType(EndpointTypes.DirectSharedOneDrive)]
public class DirectSharedOneDriveEndpoint : BaseMicrosoft365Endpoint<DirectSharedOneDriveProperties>
{
    /// <summary>
    /// Set by MapCloudDrive and read by GetSharedDriveResponse, including when RunCanary reaches
    /// it.
    /// </summary>
    private DirectSharedOneDriveProperties _appliedProperties;

    public DirectSharedOneDriveEndpoint(IHttpClientFactory httpClientFactory,
        IFileDownloader downloader,
        IFileUploader uploader,
        ILogger logger,
        IConfigProvider configProvider,
        IMemoryCache memoryCache,
        IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers)
        : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers)
    {
    }

    private DirectSharedOneDriveProperties SetupMappingProperties(string properties)
    {
        var mappingProperties = LoadMappingProperties(properties);

        // Email or MSGraphUserDriveBasePath is needed to address the drive. With both empty, the
        // error is logged and mapping stops with InvalidMappingProperties before any request is
        // made.
        if (string.IsNullOrEmpty(mappingProperties.Email) && string.IsNullOrEmpty(mappingProperties.MSGraphUserDriveBasePath))
        {
            Log?.Error(CloudDriveContext,
                "Not supported mapping properties: Email and MSGraphUserDriveBasePath are empty",
                nameof(SetupMappingProperties));

            throw new ProviderException(ProviderError.InvalidMappingProperties, "Invalid mapping properties");
        }

        if (!string.IsNullOrEmpty(mappingProperties.DeepLinkFolderPath))
        {
            // "  /Docs/Q1/ " becomes "Docs/Q1", because outer whitespace is removed before the
            // slashes.
            mappingProperties.DeepLinkFolderPath = mappingProperties.DeepLinkFolderPath.Trim().Trim('/');
        }

        // A null email stays null. Otherwise surrounding spaces are stripped before the address is
        // put into request paths.
        mappingProperties.Email = mappingProperties.Email?.Trim();

        return mappingProperties;
    }

    /// <summary>
    /// Unlike the personal-drive endpoint, no DriveFeatures flags are set here, so a mapping ends
    /// with SubTreeDrive alone or with no flags at all.
    /// </summary>
    private DriveConfig GetDefaultDriveConfig()
    {
        return new DriveConfig
        {
            FileSystemCaseHandling = FileSystemCaseHandling.KeepCase,
            UploadExclusions = GetDefaultUploadExclusions(),
            AllowedOperations = SPOPermissionHelper.AllowAll(),
        };
    }

    private async Task<HttpResponseMessage> GetSharedDriveResponse()
    {
        string? query = null;
        // Email wins when both are set. A base path such as "users/x/drive" gives
        // "v1.0/users/x/drive?$expand=root($select=id,weburl)&$select=sharepointIds,Id", so the
        // base path has to name the drive itself.
        if (!string.IsNullOrEmpty(_appliedProperties.Email))
        {
            query = $"v1.0/users/{_appliedProperties.Email}/drive";
            query += "?$expand=root($select=id,weburl)";
            query += "&$select=sharepointIds,Id";
            Log?.Debug(CloudDriveContext, "Attempted to run canary check in SharedOneDrive endpoint using the email", nameof(GetSharedDriveResponse));
        }
        else if (!string.IsNullOrEmpty(_appliedProperties.MSGraphUserDriveBasePath))
        {
            query = $"v1.0/{_appliedProperties.MSGraphUserDriveBasePath}";
            query += "?$expand=root($select=id,weburl)";
            query += "&$select=sharepointIds,Id";
            Log?.Debug(CloudDriveContext, "Attempted to run canary check in SharedOneDrive endpoint using the user base path", nameof(GetSharedDriveResponse));
        }

        var requestMessage = new HttpRequestMessage(HttpMethod.Get, query);

        HttpResponseMessage response;
        try
        {
            // Only exceptions from the send reach the catch. They are logged with the inner
            // exception's type when there is one, the message, and the stack at trace level, then
            // rethrown with "throw;" to keep the original stack.
            response = await GraphClient.SendAsync(HttpTelemetryCategory.Canary, requestMessage);
        }
        catch (Exception ex)
        {
            Log?.Debug(CloudDriveContext,
                "Failed to send sending canary: '{0}' {1}",
                nameof(GetSharedDriveResponse),
                new object[]
                {
                    (ex.InnerException ?? ex).GetType().Name,
                    ex.Message
                });

            Log?.Trace(CloudDriveContext,
                "Trace stack for canary failure: {0}",
                nameof(GetSharedDriveResponse),
                new object[]
                {
                    ex.StackTrace
                });

            throw;
        }

        Log?.Debug(CloudDriveContext, "Canary returned status code {0}", nameof(GetSharedDriveResponse), new object[]{ response.StatusCode });

        return response;
    }

    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        _appliedProperties = SetupMappingProperties(properties);

        var response = await GetSharedDriveResponse();
        // The status is checked before the body is read. An empty or rootless drive then ends
        // mapping with InvalidCloudDriveMapping.
        await ThrowIfHttpFailedMapping(response);

        var responseContent = await response.Content.ReadAsStringAsync();
        var drive = JsonConvert.DeserializeObject<Drive>(responseContent);

        if (string.IsNullOrEmpty(drive?.Root?.Id))
        {
            throw new ProviderException(ProviderError.InvalidCloudDriveMapping, "'GetSharedDriveResponse' response is empty");
        }

        // The prefix follows how the drive was addressed. An email gives "v1.0/users/{email}", and
        // a base path gives bare "v1.0". Either is combined with the "/drives/{id}" path below.
        var msGraphSitePrefix = string.Empty;
        if (!string.IsNullOrEmpty(_appliedProperties.Email))
        {
            msGraphSitePrefix = $"v1.0/users/{_appliedProperties.Email}";
        }
        else if (!string.IsNullOrEmpty(_appliedProperties.MSGraphUserDriveBasePath))
        {
            msGraphSitePrefix = "v1.0";
        }

        var spoUrlHelper = new SPOUrlHelper(drive.Root.WebUrl);
        // The user id is looked up from the root web URL and stored in the drive data before
        // SetDriveData runs. The personal-drive endpoint stores null here instead.
        var userId = await GetSharePointUserId(spoUrlHelper);
        var spoData = new SPODriveData(spoUrlHelper, drive.SharePointIds.SiteId, drive.SharePointIds.ListId,
            drive.SharePointIds.WebId, userId, drive.Id);

        var driveCapabilities = new CloudDriveCapabilities()
        {
            CheckOutCapability = CloudDriveCheckOutCapability.Default,
            CoAuthAllowed = true,
        };

        var spoProperties = new CloudDriveProperties(drive.SharePointIds.SiteUrl, drive.SharePointIds.ListId);

        SetDriveData(PrimaryHttpClientTypes.MSGraph, msGraphSitePrefix, $"/drives/{drive.Id}", spoData, spoProperties);

        var remoteRootId = drive.Root.Id;
        var remoteRootUrl = drive.Root.WebUrl;
        var deepLinkId = string.Empty;
        var driveConfig = GetDefaultDriveConfig();

        // if a sub-tree root was specified
        if (!string.IsNullOrEmpty(_appliedProperties.SubTreeRootId) && _appliedProperties.SubTreeRootId != drive.Root.Id)
        {
            // A sub-tree id takes precedence over a deep-link path. An id equal to the drive root
            // is ignored, and DeepLinkId stays empty in this branch.
            remoteRootId = _appliedProperties.SubTreeRootId;
            remoteRootUrl = new RemoteLinkGenerator().AsSubTreeRootUrl(drive.Root.WebUrl, _appliedProperties.SubTreeRootId).GetRemoteLink();
            driveConfig.DriveFeatures |= DriveFeatures.SubTreeDrive;

            Log?.Debug(CloudDriveContext,
                "Detected sub-tree endpoint mapping. Mapping results will be: rootId={0}, rootUrl={1}",
                nameof(MapCloudDrive),
                new object[]
                {
                    remoteRootId,
                    remoteRootUrl,
                });
        }
        // if a deep-link was specified
        else if (!string.IsNullOrEmpty(_appliedProperties.DeepLinkFolderPath))
        {
            // The folder path is resolved to an item id, and only its id is fetched. That id
            // becomes both the sync root and DeepLinkId, while the root URL is built from the
            // path.
            var driveItem = await GetDriveItemForPath(drive.Root.Id, _appliedProperties.DeepLinkFolderPath, "$select=id");
            remoteRootId = driveItem.Id;
            deepLinkId = driveItem.Id;
            remoteRootUrl = new RemoteLinkGenerator().AsSubPathRootUrl(drive.Root.WebUrl, _appliedProperties.DeepLinkFolderPath).GetRemoteLink();
            driveConfig.DriveFeatures |= DriveFeatures.SubTreeDrive;

            Log?.Debug(CloudDriveContext,
                "Detected deep-link endpoint mapping. Mapping results will be: deepLink={0}, rootId={1}, rootUrl={2}",
                nameof(MapCloudDrive),
                new object[]
                {
                    _appliedProperties.DeepLinkFolderPath,
                    remoteRootId,
                    remoteRootUrl,
                });
        }

        // This is set after the branches so the context URL matches the final sync root.
        SetContextUrl(remoteRootUrl);

        var endpointResult = new ProviderResult<EndPointMappingResult>(new EndPointMappingResult()
        {
            CloudDriveContext = CloudDriveContext,
            Capabilities = driveCapabilities,
            SyncRootId = remoteRootId,
            DeepLinkId = deepLinkId,
            DriveResourceId = drive.Id,
            DriveConfig = driveConfig,
        });

        return endpointResult;
    }

    public override async Task<ProviderResult<ProviderError>> RunCanary()
    {
        // The request path comes from properties stored by MapCloudDrive. Success is reported once
        // ThrowIfHttpFailed returns.
        var response = await GetSharedDriveResponse();
        await ThrowIfHttpFailed(response);
        return new ProviderResult<ProviderError>(ProviderError.Success);
    }

    public override async Task<ProviderResult<SubscribeResponse>> SubscribeResource(string webHookUrl, int durationSeconds, string clientData)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        // 3600 seconds asks for a one-hour subscription on the drive named by
        // CloudDriveResourceId.
        var result = await subscriptionHelper.SubscribeToDrive(CloudDriveResourceId, webHookUrl, TimeSpan.FromSeconds(durationSeconds), clientData);
        return new ProviderResult<SubscribeResponse>(result);
    }

    public override async Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(string subscriptionId)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        // Removes the subscription by its id, on the same drive resource id used to subscribe.
        var result = await subscriptionHelper.UnsubscribeFromDrive(CloudDriveResourceId, subscriptionId);
        return new ProviderResult<UnsubscribeResponse>(result);
    }
}
