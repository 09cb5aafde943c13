/*
 * Maps a SharePoint document library URL to a cloud drive through Microsoft Graph and the
 * SharePoint REST API, and runs canary and webhook subscription calls for it. MapCloudDrive runs
 * the mapping. It normalizes the input into _appliedProperties, lists the site's drives through
 * Graph and picks the drive whose root web URL matches. It then reads the user id and the checkout
 * policy, registers drive data with the base class, and picks the sync root from a sub-tree id or
 * a deep-link path. RunCanary reuses _appliedProperties, so it needs a completed mapping first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Results;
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
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Endpoints;

[EndpointType(EndpointTypes.DirectSharePointDocumentLibrary)]
[HttpClientRequired]
public class DirectSharePointDocumentLibraryEndpoint : BaseMicrosoft365Endpoint<DirectSharePointDocumentLibraryProperties>
{
    /// <summary>
    /// Set only by MapCloudDrive, and read by GetSiteResponse and GetDocLibResponse. It stays null
    /// until a mapping has run, so RunCanary depends on MapCloudDrive having been called on this
    /// instance.
    /// </summary>
    private DirectSharePointDocumentLibraryProperties _appliedProperties;

    public DirectSharePointDocumentLibraryEndpoint(
        IHttpClientFactory httpClientFactory,
        IFileDownloader downloader,
        IFileUploader uploader,
        ILogger logger,
        IConfigProvider configProvider,
        IMemoryCache memoryCache,
        IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers
    )
        : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers)
    {
    }

    /// <summary>
    /// Turns the raw properties string into validated mapping properties. Invalid URLs fail here
    /// with InvalidInput, before any HTTP request is sent.
    /// </summary>
    private DirectSharePointDocumentLibraryProperties SetupMappingProperties(string properties)
    {
        DirectSharePointDocumentLibraryProperties mappingProperties = LoadMappingProperties(properties);

        SPOUrlHelper urlHelper = new SPOUrlHelper(mappingProperties.Url);
        // The well-formedness check runs on the encoded form, and that encoded form is what
        // MapCloudDrive later compares against each drive's root web URL.
        mappingProperties.Url = urlHelper.GetEncodedUrl();

        if (!Uri.IsWellFormedUriString(mappingProperties.Url, UriKind.Absolute))
        {
            Log?.Error(CloudDriveContext, "Not supported mapping URL '{0}'", nameof(SetupMappingProperties), mappingProperties.Url);
            throw new ProviderException(ProviderError.InvalidInput, "Invalid mapping URL");
        }

        // A null or empty path is left as is, so MapCloudDrive skips the deep-link branch. For
        // example, "  /Folder/Sub/ " becomes "/Folder/Sub/" after Trim() and "Folder/Sub" after
        // Trim('/').
        if (!string.IsNullOrEmpty(mappingProperties.DeepLinkFolderPath))
        {
            mappingProperties.DeepLinkFolderPath = mappingProperties.DeepLinkFolderPath.Trim().Trim('/');
        }

        return mappingProperties;
    }

    /// <summary>
    /// Baseline configuration for every mapping. MapCloudDrive adds SubTreeDrive on top of it when
    /// a sub-tree or deep-link root is chosen.
    /// </summary>
    private DriveConfig GetDefaultDriveConfig()
    {
        return new DriveConfig
        {
            DriveFeatures = DriveFeatures.WriteBackCapable | DriveFeatures.ReadWriteCapable,
            FileSystemCaseHandling = FileSystemCaseHandling.OperatingSystemDefined,
            UploadExclusions = GetDefaultUploadExclusions(),
            AllowedOperations = SPOPermissionHelper.AllowAll()
        };
    }

    /// <summary>
    /// Lists the site's drives through Graph, asking only for each drive's root web URL and id, its
    /// SharePoint ids and its drive id, which are the fields MapCloudDrive reads. The HTTP status
    /// is not checked here; callers decide whether a failure is a mapping error or a canary error.
    /// </summary>
    private async Task<HttpResponseMessage> GetSiteResponse()
    {
        SPOUrlHelper urlHelper = new SPOUrlHelper(_appliedProperties.Url);
        string siteRelativePath = urlHelper.GetGraphSitePathFromDocumentLibraryUrl();
        string siteHost = urlHelper.GetSiteHost();
        string apiUrl = $"v1.0/sites/{siteHost}{siteRelativePath}drives?$expand=root($select=weburl,Id)&$select=sharepointIds,Id&$top=999";

        var canaryMessage = new HttpRequestMessage(HttpMethod.Get, apiUrl);
        HttpResponseMessage canaryResponse;

        try
        {
            canaryResponse = await GraphClient.SendAsync(HttpTelemetryCategory.Data, canaryMessage);
        }
        catch (Exception ex)
        {
            // Logs the inner exception's type when there is one, so wrapped transport errors show
            // their real cause, then rethrows with the original stack.
            Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetSiteResponse), (ex.InnerException ?? ex).GetType().Name, ex.Message);
            Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetSiteResponse), ex.StackTrace);
            throw;
        }

        Log?.Debug(CloudDriveContext, "Attempted to run canary check in SharePoint site. Status code returned was {0}", nameof(GetSiteResponse), canaryResponse.StatusCode);
        return canaryResponse;
    }

    /// <summary>
    /// SharePoint REST check that the library itself is reachable, addressed by its path rather
    /// than by a Graph drive. MapCloudDrive calls it only after the Graph drive lookup finds no
    /// match, to pick the error to raise.
    /// </summary>
    private async Task<HttpResponseMessage> GetDocLibResponse()
    {
        SPOUrlHelper urlHelper = new SPOUrlHelper(_appliedProperties.Url);
        string listRelativePath = urlHelper.GetSitePathFromDocumentLibraryUrl() + "/_api/Web/GetList('" + urlHelper.GetDocumentLibraryPathFromDocumentLibraryUrl() + "')?$select=id";

        var canaryMessage = new HttpRequestMessage(HttpMethod.Get, listRelativePath);
        HttpResponseMessage canaryResponse;

        try
        {
            // Uses a SharePoint client bound to the library URL instead of GraphClient, because
            // the request path is a SharePoint REST path relative to the site.
            var httpClient = GetSharepointClient(urlHelper.Url); //Set client for canary
            canaryResponse = await httpClient.SendAsync(HttpTelemetryCategory.Data, canaryMessage);
        }
        catch (Exception ex)
        {
            Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetDocLibResponse), (ex.InnerException ?? ex).GetType().Name, ex.Message);
            Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetDocLibResponse), ex.StackTrace);
            throw;
        }

        Log?.Debug(CloudDriveContext, "Attempted to run canary check in SharePoint doclib. Status code returned was {0}", nameof(GetDocLibResponse), canaryResponse.StatusCode);
        return canaryResponse;
    }

    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        _appliedProperties = SetupMappingProperties(properties);
        var response = await GetSiteResponse();
        // Fails the mapping on an unsuccessful status before the body is deserialized.
        await ThrowIfHttpFailedMapping(response);

        //Read the drive from the response
        DriveList driveList = JsonConvert.DeserializeObject<DriveList>(await response.Content.ReadAsStringAsync());

        //Find the correct drive in response
        var drive = driveList.Value.SingleOrDefault(x => string.Equals(x.Root.WebUrl, _appliedProperties.Url, StringComparison.CurrentCultureIgnoreCase));

        // No matter why, it should be an error
        if (string.IsNullOrEmpty(drive?.Root?.Id))
        {
            // Are site/library URLs different?? Verify with doclib
            Log?.Warning(CloudDriveContext, "Drive not found for doclib '{0}' in site. Check if access possible", nameof(MapCloudDrive), _appliedProperties.Url);
            // If the library check also fails, ThrowIfHttpFailedMapping raises an error for its
            // status. If it succeeds, the code still throws InvalidInput below, with the URL as
            // the message.
            var canaryResponse = await GetDocLibResponse();
            await ThrowIfHttpFailedMapping(canaryResponse);

            Log?.Warning(CloudDriveContext, "Canary for doclib '{0}' is succeeded, but drive not found in site. Unexpected state for mapping", nameof(MapCloudDrive), _appliedProperties.Url);
            throw new ProviderException(ProviderError.InvalidInput, _appliedProperties.Url);
        }

        SPOUrlHelper spoUrlHelper = new SPOUrlHelper(drive.Root.WebUrl);
        string userId = await GetSharePointUserId(spoUrlHelper);
        SPODriveData sharepointDriveData = new SPODriveData(
            spoUrlHelper,
            drive.SharePointIds.SiteId,
            drive.SharePointIds.ListId,
            drive.SharePointIds.WebId,
            userId,
            drive.Id);

        // Capabilities are fetched before SetDriveData, using the SharePoint client built from the
        // drive's root web URL.
        CloudDriveCapabilities driveCapabilities = await GetDriveCapabilities(spoUrlHelper, drive.SharePointIds.ListId);

        var cloudDriveProperties = new CloudDriveProperties(drive.SharePointIds.SiteUrl, drive.SharePointIds.ListId);
        // Registers SharePoint as the primary client. The base path is the site path plus
        // "/_api/v2.0/sites/{siteId}", and "/drives/{driveId}" is passed separately.
        SetDriveData(
            PrimaryHttpClientTypes.SharePoint,
            spoUrlHelper.GetSitePathFromDocumentLibraryUrl() + "/_api/v2.0/sites/" + drive.SharePointIds.SiteId,
            "/drives/" + drive.Id,
            sharepointDriveData,
            cloudDriveProperties);

        string syncRootId = drive.Root.Id;
        string remoteLink = drive.Root.WebUrl;
        string deepLinkId = string.Empty;
        DriveConfig driveConfig = GetDefaultDriveConfig();

        // A sub-tree id takes precedence over a deep-link path. A sub-tree id equal to the drive
        // root id counts as a whole-drive mapping, so a deep-link path, if one is set, is then
        // used instead.
        if (!string.IsNullOrEmpty(_appliedProperties.SubTreeRootId) && _appliedProperties.SubTreeRootId != drive.Root.Id)
        {
            //Check if subroot and update syncroot and remotelink
            syncRootId = _appliedProperties.SubTreeRootId;
            remoteLink = new RemoteLinkGenerator().AsSubTreeRootUrl(drive.Root.WebUrl, _appliedProperties.SubTreeRootId).GetRemoteLink();
            driveConfig.DriveFeatures |= DriveFeatures.SubTreeDrive;
            Log?.Debug(
                CloudDriveContext, 
                "Detected sub-tree endpoint mapping. Mapping results will be: rootId={0}, rootUrl={1}", 
                nameof(MapCloudDrive), syncRootId, remoteLink);

        }
        else if (!string.IsNullOrEmpty(_appliedProperties.DeepLinkFolderPath))
        {
            // Check if deep-link and update syncroot and remotelink
            DriveItem driveItem = await GetDriveItemForPath(drive.Root.Id, _appliedProperties.DeepLinkFolderPath, "$select=id");
            syncRootId = driveItem.Id;
            deepLinkId = driveItem.Id;
            remoteLink = new RemoteLinkGenerator().AsSubPathRootUrl(drive.Root.WebUrl, _appliedProperties.DeepLinkFolderPath).GetRemoteLink();
            driveConfig.DriveFeatures |= DriveFeatures.SubTreeDrive;
            Log?.Debug(
                CloudDriveContext, 
                "Detected deep-link endpoint mapping. Mapping results will be: deepLink={0}, rootId={1}, rootUrl={2}", 
                nameof(MapCloudDrive), _appliedProperties.DeepLinkFolderPath, syncRootId, remoteLink);
            
        }

        // Uses the final remote link, so sub-tree and deep-link mappings point the context at the
        // subfolder rather than the library root.
        SetContextUrl(remoteLink);

        var result = new EndPointMappingResult
        {
            CloudDriveContext = CloudDriveContext,
            Capabilities = driveCapabilities,
            SyncRootId = syncRootId,
            DeepLinkId = deepLinkId,
            DriveResourceId = drive.Id,
            DriveConfig = driveConfig
        };

        return new ProviderResult<EndPointMappingResult>(result);
    }

    /// <summary>
    /// Checks only the Graph site drives request and uses ThrowIfHttpFailed, not the mapping
    /// variant. Unlike MapCloudDrive, it has no library-level fallback.
    /// </summary>
    public override async Task<ProviderResult<ProviderError>> RunCanary()
    {
        var response = await GetSiteResponse();
        await ThrowIfHttpFailed(response);
        return new ProviderResult<ProviderError>(ProviderError.Success);
    }

    /// <summary>
    /// Subscribes on the mapped drive through Graph, using CloudDriveResourceId. The duration
    /// arrives in seconds and is converted to a TimeSpan for the helper.
    /// </summary>
    public override async Task<ProviderResult<SubscribeResponse>> SubscribeResource(string webHookUrl, int durationSeconds, string clientData)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        TimeSpan duration = TimeSpan.FromSeconds(durationSeconds);
        SubscribeResponse result = await subscriptionHelper.SubscribeToDrive(CloudDriveResourceId, webHookUrl, duration, clientData);
        return new ProviderResult<SubscribeResponse>(result);
    }

    /// <summary>
    /// Removes the subscription with the given id from the mapped drive, using the same helper and
    /// resource id as SubscribeResource.
    /// </summary>
    public override async Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(string subscriptionId)
    {
        var subscriptionHelper = new SubscriptionHelper(CloudDriveContext, Log, GraphClient);
        UnsubscribeResponse result = await subscriptionHelper.UnsubscribeFromDrive(CloudDriveResourceId, subscriptionId);
        return new ProviderResult<UnsubscribeResponse>(result);
    }

    /// <summary>
    /// Reads the library's ForceCheckout flag through SharePoint REST. When it is true, checkout is
    /// Mandatory and co-authoring is disallowed. When it is false, absent, or the body deserializes
    /// to null, checkout is None and co-authoring is allowed.
    /// </summary>
    private async Task<CloudDriveCapabilities> GetDriveCapabilities(SPOUrlHelper spoUrlHelper, string listId)
    {
        string listRelativePath =
            spoUrlHelper.GetSitePathFromDocumentLibraryUrl()
            + "/_api/web/lists/getById('"
            + listId
            + "')?$select=ForceCheckout";

        var sharepointMessage = new HttpRequestMessage(HttpMethod.Get, listRelativePath);

        HttpResponseMessage sharepointResponse;
        try
        {
            var httpClient = GetSharepointClient(spoUrlHelper.Url);
            sharepointResponse = await httpClient.SendAsync(HttpTelemetryCategory.Data, sharepointMessage);
        }
        catch (HttpRequestException ex)
        {
            // Handle request failures
            Log?.Debug(CloudDriveContext, "HttpRequestException sending drive capability request: {0}", nameof(GetDriveCapabilities), ex.StatusCode);
            throw;
        }

        // A failing status becomes a mapping error, which aborts MapCloudDrive before any drive
        // data is set.
        await ThrowIfHttpFailedMapping(sharepointResponse);

        var capabilities = JsonConvert.DeserializeObject<SharePointDriveCapabilities>(
            await sharepointResponse.Content.ReadAsStringAsync());

        return new CloudDriveCapabilities
        {
            CheckOutCapability = capabilities?.ForceCheckout == true 
                ? CloudDriveCheckOutCapability.Mandatory 
                : CloudDriveCheckOutCapability.None,
            CoAuthAllowed = capabilities?.ForceCheckout != true
        };
    }
}
