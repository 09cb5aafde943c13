/*
 * Maps a sync endpoint onto the signed-in user's own drive through Microsoft Graph, and reports
 * the root item, URL and drive settings to sync. MapCloudDrive parses the properties and fetches
 * the drive with one GET, the same request the canary uses. It records the drive's Graph prefix
 * and SharePoint ids through SetDriveData. It then narrows the sync root when a sub-tree id or a
 * deep-link folder path is given. RunCanary repeats the GET without mapping, and each subscription
 * call builds a new SubscriptionHelper for the drive resource id.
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
/// Represents a SharePoint CloudDrive endpoint that interacts with Microsoft Graph.
/// </summary>
[HttpClientRequired]
[EndpointType(EndpointTypes.DirectOneDrive)]
public class DirectOneDriveEndpoint : BaseMicrosoft365Endpoint<DirectOneDriveProperties>
{
    /// <summary>
    /// Assigned by MapCloudDrive and read only there, after the assignment.
    /// </summary>
    private DirectOneDriveProperties _appliedProperties;

    public DirectOneDriveEndpoint(IHttpClientFactory httpClientFactory,
        IFileDownloader downloader,
        IFileUploader uploader,
        ILogger logger,
        IConfigProvider configProvider,
        IMemoryCache memoryCache,
        IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers)
        : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers)
    {
    }

    private DirectOneDriveProperties SetupMappingProperties(string properties)
    {
        var mappingProperties = LoadMappingProperties(properties);

        if (!string.IsNullOrEmpty(mappingProperties.DeepLinkFolderPath))
        {
            // Outer whitespace is removed before the slashes, so "  /Docs/Q1/ " becomes "Docs/Q1".
            // A space between a slash and a name survives, so "/ Docs" becomes " Docs".
            mappingProperties.DeepLinkFolderPath = mappingProperties.DeepLinkFolderPath.Trim().Trim('/');
        }

        return mappingProperties;
    }

    /// <summary>
    /// A new instance is built on every call, so when MapCloudDrive adds SubTreeDrive to
    /// DriveFeatures it changes only that mapping's config.
    /// </summary>
    private DriveConfig GetDefaultDriveConfig()
    {
        return new DriveConfig
        {
            DriveFeatures = DriveFeatures.CapDataV2 | DriveFeatures.SchemaMigratedV2,
            FileSystemCaseHandling = FileSystemCaseHandling.KeepCase,
            UploadExclusions = GetDefaultUploadExclusions(),
            AllowedOperations = SPOPermissionHelper.AllowAll(),
        };
    }

    private async Task<HttpResponseMessage> GetMeDriveResponse()
    {
        // The full relative request is
        // "v1.0/me/drive?$expand=root($select=id,weburl)&$select=sharepointIds,Id", which fetches
        // just the ids and root web URL that MapCloudDrive reads.
        var query = "v1.0/me/drive";
        query += "?$expand=root($select=id,weburl)";
        query += "&$select=sharepointIds,Id";

        var requestMessage = new HttpRequestMessage(HttpMethod.Get, query);

        HttpResponseMessage response;
        try
        {
            // Only exceptions from the send reach the catch. It logs the inner exception's type
            // when there is one, the message, and the stack at trace level, then rethrows with
            // "throw;" to keep the original stack.
            response = await GraphClient.SendAsync(HttpTelemetryCategory.Canary, requestMessage);
        }
        catch (Exception ex)
        {
            Log?.Debug(
                CloudDriveContext,
                "Failed to send canary: '{0}' {1}",
                nameof(GetMeDriveResponse),
                new object[]
                {
                    (ex.InnerException ?? ex).GetType().Name,
                    ex.Message
                });

            Log?.Trace(CloudDriveContext,
                "Trace stack for canary failure: {0}",
                nameof(GetMeDriveResponse),
                new object[]
                {
                    ex.StackTrace
                });

            throw;
        }

        Log?.Debug(CloudDriveContext,
            "Attempted to run canary check in OneDrive endpoint, status code returned was {0}",
            nameof(GetMeDriveResponse),
            new object[]
            {
                response.StatusCode,
            });

        return response;
    }

    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        _appliedProperties = SetupMappingProperties(properties);

        var response = await GetMeDriveResponse();
        // The response is checked before its body is read. RunCanary checks the same request with
        // ThrowIfHttpFailed instead.
        await ThrowIfHttpFailedMapping(response);

        var responseContent = await response.Content.ReadAsStringAsync();
        var drive = JsonConvert.DeserializeObject<Drive>(responseContent);

        // A null body, a missing root or an empty root id ends mapping with
        // InvalidCloudDriveMapping, because the root id is the default sync root.
        if (string.IsNullOrEmpty(drive?.Root?.Id))
        {
            throw new ProviderException(ProviderError.InvalidCloudDriveMapping, "'GetMeDriveResponse' response is empty");
        }

        // The personal drive passes null for the SharePoint user id, while the shared-drive
        // endpoint looks one up.
        var spoData = new SPODriveData(new SPOUrlHelper(drive.Root.WebUrl), drive.SharePointIds.SiteId,
            drive.SharePointIds.ListId, drive.SharePointIds.WebId, null, drive.Id);


        var driveCapabilities = new CloudDriveCapabilities()
        {
            CheckOutCapability = CloudDriveCheckOutCapability.Default,
            CoAuthAllowed = true,
        };

        var spoProperties = new CloudDriveProperties(drive.SharePointIds.SiteUrl, drive.SharePointIds.ListId);

        // Requests use the "v1.0/me" prefix with a drive path such as "/drives/b!x" for drive id
        // "b!x".
        SetDriveData(PrimaryHttpClientTypes.MSGraph, "v1.0/me", $"/drives/{drive.Id}", spoData, spoProperties);

        var remoteRootId = drive.Root.Id;
        var remoteRootUrl = drive.Root.WebUrl;
        var deepLinkId = string.Empty;
        var driveConfig = GetDefaultDriveConfig();

        // if a sub-tree root was specified
        if (!string.IsNullOrEmpty(_appliedProperties.SubTreeRootId) && _appliedProperties.SubTreeRootId != drive.Root.Id)
        {
            // A sub-tree id takes precedence over a deep-link path. An id equal to the drive root
            // counts as no sub-tree and falls through to the deep-link check. In this branch
            // DeepLinkId stays empty.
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
            // becomes both the sync root and DeepLinkId, while the URL is built from the path. If
            // no item comes back, both ids are null.
            var driveItem = await GetDriveItemForPath(drive.Root.Id, _appliedProperties.DeepLinkFolderPath, "$select=id");
            remoteRootId = driveItem?.Id;
            deepLinkId = driveItem?.Id;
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

        // This runs after the branches so the context URL matches the final, possibly narrowed,
        // root.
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
        // Success is reported once ThrowIfHttpFailed returns. The stored properties and drive data
        // are left unchanged.
        var response = await GetMeDriveResponse();
        await ThrowIfHttpFailed(response);
        return new ProviderResult<ProviderError>(ProviderError.Success);
    }

    public override async Task<ProviderResult<SubscribeResponse>> SubscribeResource(string webHookUrl, int durationSeconds, string clientData)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        // durationSeconds becomes a TimeSpan, so 3600 asks for one hour on the drive named by
        // CloudDriveResourceId.
        var result = await subscriptionHelper.SubscribeToDrive(CloudDriveResourceId, webHookUrl, TimeSpan.FromSeconds(durationSeconds), clientData);
        return new ProviderResult<SubscribeResponse>(result);
    }

    public override async Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(string subscriptionId)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        var result = await subscriptionHelper.UnsubscribeFromDrive(CloudDriveResourceId, subscriptionId);
        return new ProviderResult<UnsubscribeResponse>(result);
    }
}
