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
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Endpoints;

/// <summary>
/// An endpoint that maps a collection of user defined virtual drives with arbitrary endpoint types.
/// </summary>
[EndpointType(EndpointTypes.DynamicCustom)]
[HttpClientRequired]
public class DynamicCustomEndpoint : ConvergeMicrosoft365Endpoint<DynamicCustomProperties>
{
    private Node RootNode { get; set; }
    private DynamicCustomProperties _appliedProperties;
    private readonly IProviderFactory _providerFactory;
    private CacheHandler<DynamicCustomCache> _customEndpointCache;

    /// <summary>
    /// A constructor for the <see cref="DynamicCustomEndpoint"/> class.
    /// </summary>
    /// <param name="httpClientFactory">The http client factory.</param>
    /// <param name="downloader">A file downloader.</param>
    /// <param name="uploader">A file uploader.</param>
    /// <param name="logger">A logger.</param>
    /// <param name="configProvider">A configuration provider.</param>
    /// <param name="memoryCache">An in memory cache.</param>
    /// <param name="providerFactory">The provider factory.</param>
    /// <param name="cacheExecutionHelpers">The cache execution helper.</param>
    /// <param name="remoteCacheService">A remote cache service which is responsible for setting/getting cache items from a remote cache.</param>
    public DynamicCustomEndpoint(IHttpClientFactory httpClientFactory, IFileDownloader downloader, IFileUploader uploader, ILogger logger, IConfigProvider configProvider,
        IMemoryCache memoryCache, IProviderFactory providerFactory, IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers,
        IRemoteCacheService remoteCacheService) : base(httpClientFactory, downloader, uploader, logger, configProvider, memoryCache, cacheExecutionHelpers, remoteCacheService)
    {
        _providerFactory = providerFactory;
    }

    /// <summary>
    /// Sets up the mapping properties and validates them.
    /// </summary>
    /// <param name="properties">The properties for mapping.</param>
    /// <returns>The deserialized mapping properties.</returns>
    /// <exception cref="ProviderException">Could be thrown if the mapping properties are not valid.</exception>
    private DynamicCustomProperties SetupMappingProperties(string properties)
    {
        // Load and validate properties
        var mappingProperties = LoadMappingProperties(properties);

        // Need MappingID to support cache
        if (string.IsNullOrEmpty(MappingId))
        {
            Log.Warning(CloudDriveContext, "The custom drive should have defined mapping ID", nameof(SetupMappingProperties));
            throw new ProviderException(ProviderError.InvalidInput);
        }

        if (mappingProperties.Drives == null || mappingProperties.Drives.Count == 0)
        {
            Log.Warning(CloudDriveContext, "The custom drive policy does not have any drives configured", nameof(SetupMappingProperties));
            throw new ProviderException(ProviderError.InvalidInput);
        }

        // Update hashed drive ids from folder name
        foreach (var customDrive in mappingProperties.Drives)
        {
            // The drive Id is derived from the sanitised folder name, so renaming a folder yields
            // a new Id and the old cache entry is dropped as unconfigured on the next delta; two
            // drives whose folder names sanitise to the same value would share an Id.
            customDrive.Id = $"customDrive_{customDrive.FolderName.SanitisePath().GetHashString()}";
        }

        return mappingProperties;
    }

    /// <summary>
    /// Gets defaults drive config.
    /// </summary>
    /// <returns>Gets the default drive config.</returns>
    private static DriveConfig GetDefaultDriveConfig() => new()
    {
        DriveFeatures = DriveFeatures.None,
        FileSystemCaseHandling = FileSystemCaseHandling.CaseSensitive,
        UploadExclusions = null,
        AllowedOperations = SPOPermissionHelper.AllowReadOnly()
    };

    /// <summary>
    /// Gets the canary response when checking the microsoft GraphAPI.
    /// </summary>
    /// <returns>The http response message returned from calling the canary.</returns>
    private async Task<HttpResponseMessage> GetMeResponse()
    {
        var sanaCheckEndpoint = "v1.0/me?$select=id";
        var requestCanaryMessage = new HttpRequestMessage(HttpMethod.Get, sanaCheckEndpoint);
        HttpResponseMessage response;

        try
        {
            response = await GraphClient.SendAsync(HttpTelemetryCategory.RunCanary, requestCanaryMessage, TimeSpan.Zero);
        }
        catch (Exception e)
        {
            Log?.Debug(CloudDriveContext, "Failed to send canary: '{0}' {1}", nameof(GetMeResponse), (e.InnerException ?? e).GetType().Name, e.Message);
            Log?.Trace(CloudDriveContext, "Trace stack for canary failure: {0}", nameof(GetMeResponse), e.StackTrace);
            throw;
        }

        Log?.Debug(CloudDriveContext, "Attempted to run canary check in custom drive endpoint, status code returned was {0}", nameof(GetMeResponse), response.StatusCode);
        return response;
    }

    /// <inheritdoc />
    public override async Task ClearCache()
    {
        Log?.Debug(CloudDriveContext, "Clear cache for endpoint", nameof(ClearCache));
        await _customEndpointCache.Purge();
    }

    /// <inheritdoc />
    public override async Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties)
    {
        // Properties are validated before the Graph check so a bad configuration fails without a
        // network call; every later method reads the drives from this field and assumes mapping
        // ran first.
        _appliedProperties = SetupMappingProperties(properties);

        var response = await GetMeResponse();
        // A failed Graph response is handled before its body is read, so the identity check below
        // only sees a successful reply.
        await ThrowIfHttpFailedMapping(response);

        var result = await response.Content.ReadAsStringAsync();
        var me = JsonConvert.DeserializeObject<MSGraphMe>(result);
        // A success status with no user id in the body is still treated as a failed mapping.
        if (string.IsNullOrEmpty(me?.Id))
        {
            throw new ProviderException(ProviderError.NotFound, $"'{nameof(GetMeResponse)}' response is empty");
        }

        // Create root node
        var rootId = new RemoteIdGenerator().AsCustomRootId().GetId();
        var rootUri = new RemoteLinkGenerator().AsCustomRootUrl(MappingId).GetRemoteLink();
        // Provide the appropriate data, context and lifecycle handling depending on mapping required
        SetDriveData(PrimaryHttpClientTypes.SharePoint, MappingId);
        SetContextUrl(rootUri);

        var cacheProperties = new DriveSettingsCacheProperties(GetType().Name, _appliedProperties, _appliedProperties.ProviderCacheTypes, 
            _appliedProperties.DeltaCacheInstanceLifetimeInSeconds, null);
        // The cache name is a hash of the mapping ID, giving each mapping its own cache instance.
        _customEndpointCache = await ImplementCache<DynamicCustomCache>(cacheProperties, MappingId.GetHashString().SanitisePath());

        RootNode = new Node
        {
            Id = rootId,
            ParentId = "",
            Path = "/",
            NodeType = NodeType.VirtualDirectory,
            CreatedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
            ModifiedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
            Deleted = false,
        };

        var capabilities = new CloudDriveCapabilities
        {
            CheckOutCapability = CloudDriveCheckOutCapability.Prohibited,
            CoAuthAllowed = false
        };

        return new ProviderResult<EndPointMappingResult>(new EndPointMappingResult
        {
            CloudDriveContext = CloudDriveContext,
            Capabilities = capabilities,
            SyncRootId = rootId,
            DriveResourceId = string.Empty,
            DriveConfig = GetDefaultDriveConfig()
        });
    }

    /// <inheritdoc />
    public override async Task<ProviderResult<ProviderError>> RunCanary() => await Task.FromResult(new ProviderResult<ProviderError>(ProviderError.Success));

    /// <inheritdoc />
    public override async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
    {
        var remoteLinkParser = new RemoteLinkParser(remoteLink);
        if (!remoteLinkParser.IsRemoteLink())
        {
            Log?.Error(CloudDriveContext, "Unsupported remote link '{0}'", nameof(RemoteLinkToMapping), remoteLink);
            throw new ProviderException(ProviderError.UnsupportedParameterValue, "Unsupported remote link");
        }

        Log?.Debug(CloudDriveContext, "Getting mapping information for {0}", nameof(RemoteLinkToMapping), remoteLink);

        var driveId = remoteLinkParser.GetParam("customDriveId") ?? string.Empty;
        // Matched against the hashed Ids set when the properties were loaded, so links built from
        // an older folder name no longer resolve.
        var customDrive = _appliedProperties.Drives.FirstOrDefault(x => x.Id == driveId);
        if (customDrive == null)
        {
            Log?.Error(CloudDriveContext, "The remote link failed as the drive cannot be found for {0}", nameof(RemoteLinkToMapping), driveId);
            throw new ProviderException(ProviderError.UnsupportedParameterValue, "Remote link drive not found");
        }

        // We always attempt to map to the endpoint type, would result in double config - but more simple and we have cache
        Log?.Debug(CloudDriveContext, "Handling remote link to mapping for {0} of type {1}", nameof(RemoteLinkToMapping), driveId, customDrive.DriveType);
        var driveTypeData = new CloudDriveTypeData
        {
            Type = customDrive.DriveType,
            Properties = customDrive.DriveSetting.Data.ToString()!
        };

        return await Task.FromResult(new ProviderResult<RemoteLinkMapping>(new RemoteLinkMapping
        {
            Mapping = new CloudDriveMapping
            {
                ApplicationId = CloudDriveContext.ApplicationId,
                DriveId = MappingId,
                DriveTypeData = driveTypeData
            },
            DeepLinkId = null
        }));
    }

    /// <inheritdoc />
    public override async Task<ProviderResult<DeltaResponse>> RequestVirtualDelta(string syncRootId, string deltaToken)
    {
        var delta = new DeltaResponse
        {
            DeltaType = DeltaType.Full,
            DeltaSyncRootId = syncRootId,
            DeltaToken = string.Empty
        };

        // The root node is always first in the response, which the final count check relies on.
        delta.DeltaNodes.Add(RootNode);

        // Only a list with zero entries returns early here; a null list makes the conditional
        // null, which is not equal to zero, so execution falls through.
        if (_appliedProperties.Drives?.Count == 0)
        {
            return new ProviderResult<DeltaResponse>(delta);
        }

        // we have to deal with transient errors, ignoring them causes holes in GVFS and dodgy paths and canot be eaily detected, 
        // but we have to move forward for some providers so will return error if we get wot MUST have resulted in some drives
        var providerCacheResponse = _customEndpointCache.IsValid()
            ? _customEndpointCache.Retrieve()
            : new DynamicCustomCache();
        var cacheDirty = false;

        // Remove entries which are no longer configured
        cacheDirty = providerCacheResponse.Entries.RemoveAll(p => !_appliedProperties.Drives.Any(c => c.Id == p.Id)) > 0;

        // Evaluate cache entries to see if the drive is mapped, skip errors for configured period
        foreach (var drive in _appliedProperties.Drives)
        {
            // Checked once per drive because each iteration may create and map a child endpoint,
            // which can take a while.
            ThrowIfShutdownRequested();

            // Validate we support this endpoint
            if (!IsSupportedEndpoint(drive.DriveType))
            {
                Log.Error(CloudDriveContext, "The drive type {0} is not supported for custom drive {1} ({2})", 
                    nameof(RequestVirtualDelta), drive.DriveType, drive.Id, drive.FolderName);
                continue;
            }
            
            // Try to find the drive, if not create it from nothing meaning will get validated in the next steps
            var cacheDriveEntry = providerCacheResponse.Entries.Find(c => c.Id == drive.Id);
            // A drive with no entry gets an Unknown state and is mapped in this same pass.
            if (cacheDriveEntry == null)
            {
                Log?.Debug(CloudDriveContext, "Cached custom drive entry for {0} ({1}) is missing - will be checked",
                    nameof(RequestVirtualDelta), drive.Id, drive.FolderName);
                // Add support for a custom drive without error to handle later checking
                cacheDriveEntry = new DynamicCustomCacheEntry
                {
                    Id = drive.Id,
                    MappingState = DynamicCustomCacheEntryState.Unknown,
                    DeltaNode = null
                };
                providerCacheResponse.Entries.Add(cacheDriveEntry);
                cacheDirty = true;
            }
            else
            {
                // Value found in cache - evaluate the state
                if (cacheDriveEntry.MappingState == DynamicCustomCacheEntryState.Success)
                {
                    // The state is cached as success - so we can assume it is reachable, attempt to map it
                    Log?.Debug(CloudDriveContext, "Cached custom drive entry for {0} ({1}) indicates success and will be used in the response",
                        nameof(RequestVirtualDelta), drive.Id, drive.FolderName);
                    
                    // Add the delta node from cache to the delta response and continue
                    delta.DeltaNodes.Add(cacheDriveEntry.DeltaNode);
                    // A cached success reuses the stored node and skips creating a child endpoint.
                    continue;
                }
                
                // Value found in cache was not success, it is either an error or not checked state
                if (cacheDriveEntry.MappingState == DynamicCustomCacheEntryState.PermanentError)
                {
                    Log?.Debug(CloudDriveContext, "Cached custom drive entry for {0} ({1}) indicates permanent error and will be skipped until cache expires",
                        nameof(RequestVirtualDelta), drive.Id, drive.FolderName);
                    // No further processing of this drive happening until cache entry is removed
                    continue;
                }
                
                if (cacheDriveEntry.MappingState == DynamicCustomCacheEntryState.TransientError)
                {
                    Log?.Debug(CloudDriveContext, "Cached custom drive entry for {0} ({1}) indicates transient error and will be retried",
                        nameof(RequestVirtualDelta), drive.Id, drive.FolderName);
                }

                // Continue with processing, this is either unmapped drive without any attempt to map or exception on last attempt so retry
            }

            // Attempt to map the custom drive
            var endpoint = _providerFactory.CreateEndpoint("CustomDrive", drive.DriveType);

            try
            {
                // Set the primary for ended on the outer endpoint as the primary method = probably 'false' but needs to be set
                endpoint.SetPrimaryClientBaseUrl(GraphClient.BaseAddress.ToString());
                endpoint.SetAuthenticationState(AuthenticationState);

                var mapResult = await endpoint.MapCloudDrive(drive.DriveSetting.Data.ToString()!);
                // A result without a root URL counts as a failure even when it reports success.
                if (!mapResult.IsSuccess || string.IsNullOrEmpty(mapResult?.Data?.CloudDriveContext?.RootUrl))
                {
                    // Evaluate if an the error is transient or non-transient and update the cache as needed
                    var isTransient = IsTransientError(mapResult.Exception?.Error.Error);
                    Log.Error(CloudDriveContext, "Failed to map the custom drive {0} ({1}) with {2} error {3} ('{4}')",
                        nameof(RequestVirtualDelta), drive.Id, drive.FolderName,
                        isTransient ? "transient" : "non-transient",
                        mapResult.Exception?.Error.Error, mapResult?.Exception?.Message);
                    // Make an updated on cache entry
                    cacheDirty |= UpdateCacheEntryMappingState(cacheDriveEntry, mapResult.Exception?.Error.Error);
                    continue;
                }
            }
            catch (ProviderException e)
            {
                // Failed to map - record the exception and skip to next drive
                var isTransient = IsTransientError(e.Error.Error);

                // Write warning and record result
                Log.Warning(CloudDriveContext, "Provider exception with {0} error {1} occurred trying to map {2} ({3}) in custom drive",
                    nameof(RequestVirtualDelta), isTransient ? "transient" : "non-transient", e.Error.Error, drive.Id, drive.FolderName);
                cacheDirty |= UpdateCacheEntryMappingState(cacheDriveEntry, e.Error.Error);
                continue;
            }
            catch (Exception e)
            {
                // Failed to map - record the exception and skip to next drive
                Log.Warning(CloudDriveContext, "Exception with error '{0}' trying to map {1} ({2}) in custom drive",
                    nameof(RequestVirtualDelta), e.Message, drive.Id, drive.FolderName);
                // Exceptions other than ProviderException carry no error to classify, so they are
                // always cached as permanent and not retried until the cache entry is removed.
                cacheDirty |= UpdateCacheEntryMappingState(cacheDriveEntry, DynamicCustomCacheEntryState.PermanentError);
                continue;
            }
            finally
            {
                // Runs on success, failure and the continue paths alike, so no child endpoint is
                // left running.
                endpoint.BeginShutdown();
            }

            // Drive was mapped, create the node for the drive
            var cusomDriveNode = new Node
            {
                Id = drive.Id,
                ParentId = RootNode.Id,
                Path = "/" + drive.FolderName,
                NodeType = NodeType.Directory,
                RemoteLink = new RemoteLinkGenerator().AsCustomDriveFolderRemoteLink(drive.Id).GetRemoteLink(),
                CreatedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
                ModifiedTime = M365ProviderConstants.DefaultDateTimeOffset.DateTimeToISO(),
                Deleted = false,
            };

            delta.DeltaNodes.Add(cusomDriveNode);
            // Record the success as the cache entry
            cacheDirty |= UpdateCacheEntryMappingState(cacheDriveEntry, DynamicCustomCacheEntryState.Success);
            // Stored so later deltas can return this node from cache without mapping the drive
            // again.
            cacheDriveEntry.DeltaNode = cusomDriveNode;
        }
            
        // Update the cache at the end of processing
        if (cacheDirty)
        {
            // The cache is written once after the loop and only when an entry was added, removed
            // or changed state, so a refresh where every drive keeps its state causes no write.
            await _customEndpointCache.Update(providerCacheResponse);
        }
            
        // If we do not have at least one successfully mapped drive and there is an error, we return the error
        if (delta.DeltaNodes.Count == 1 && providerCacheResponse.Entries.Any(c => c.MappingState == DynamicCustomCacheEntryState.TransientError))
        {
            throw new ProviderException(ProviderError.RootNotMapped, "Custom drive has no successful entries but has entries with transient errors");
        }
        
        return new ProviderResult<DeltaResponse>(delta);
    }

    /// <summary>
    /// Determines if the endpoint type is supported.
    /// </summary>
    /// <param name="endpointType">The endpoint type to evaluate.</param>
    /// <returns>Returns true if endpoint type is supported, else false.</returns>
    private static bool IsSupportedEndpoint(EndpointTypes endpointType) => endpointType switch
    {
        EndpointTypes.Sftp => true,
        EndpointTypes.Ftp => true,
        EndpointTypes.S3 => true,
        EndpointTypes.Smb => true,
        EndpointTypes.AzureBlob => true,
        EndpointTypes.Microsoft365 => true,
        EndpointTypes.GoogleDrive => true,
        _ => false
    };

    /// <summary>
    /// Updates the cache entry mapping state and return if the state has changed from previous state or not.
    /// </summary>
    /// <param name="cacheEntry">The cache entry to update.</param>
    /// <param name="newState">The new state.</param>
    /// <returns>Returns true if the state changed from previous state, else false.</returns>
    private static bool UpdateCacheEntryMappingState(DynamicCustomCacheEntry cacheEntry, DynamicCustomCacheEntryState newState)
    {
        var oldState = cacheEntry.MappingState;
        
        cacheEntry.MappingState = newState;
        // Only a successful entry may keep a delta node; any other state clears it so a stale node
        // is never returned.
        if (cacheEntry.MappingState != DynamicCustomCacheEntryState.Success)
        {
            cacheEntry.DeltaNode = null;
        }

        // Reports a change only when the state differs; a new node on an entry that was already
        // Success does not mark the cache dirty by itself.
        return oldState != cacheEntry.MappingState;
    }

    /// <summary>
    /// Updated cache entry and determined if the update changed the entry state from previously.
    /// </summary>
    /// <param name="cacheEntry">The cache entry to update.</param>
    /// <param name="error">The error associated with the update.</param>
    /// <returns>Returns true if the cache entry has changed with new state.</returns>
    private static bool UpdateCacheEntryMappingState(DynamicCustomCacheEntry cacheEntry, ProviderError? error)
    {
        // A null error is passed straight to the transient check, so how a missing error is
        // classified depends on that check alone.
        var newState = IsTransientError(error) ? DynamicCustomCacheEntryState.TransientError : DynamicCustomCacheEntryState.PermanentError;
        return UpdateCacheEntryMappingState(cacheEntry, newState);
    }
}
