/*
 * Provides the shared base for Microsoft 365 cloud-drive endpoints, which keep a local tree in
 * step with a remote drive through Microsoft Graph drive-item requests and some SharePoint REST
 * calls. Initialize, SetAuthenticationState and one of the SetDriveData overloads must run before
 * drive operations. They create the context, set bearer headers on the Graph client and on one
 * client per SharePoint host, fill the drive URLs, and choose which client GetPrimaryHttpClient
 * returns. Most operations build a URL under DriveItemsUrl and send it through that client. The
 * response then goes through ThrowIfConflict, which refetches the affected node and raises
 * ConflictException, and after that through ThrowIfHttpFailed, which hands off to the shared
 * exception helper. Upload sessions are cached per remote id through the config provider so that
 * CommitUpload can finish them later, and one cancellation token source is shared by every client
 * and transfer.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Extensions;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Microsoft365.Models.SharePointOnline;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;

namespace Lanlalor.Providers.Microsoft365.Endpoints
{
    /// <summary>
    /// Generic over the mapping-properties type that LoadMappingProperties deserializes; the class
    /// and new() constraints let that method fall back to a default instance when the text is empty
    /// or deserializes to null.
    /// </summary>
    public abstract class BaseMicrosoft365Endpoint<TProperties> : IEndpoint
        where TProperties : class, new()
    {
        protected const char LocalPathSeparator = '/';

        /// <summary>
        /// Created once in the constructor and never replaced. SetAuthenticationState sets its
        /// bearer token, and Upload always sends chunks through this client, whichever primary
        /// client type is set.
        /// </summary>
        protected readonly HttpClientWrapper GraphClient;
        protected readonly IFileDownloader Downloader;
        protected readonly IFileUploader Uploader;
        protected readonly ILogger Log;
        protected readonly IConfigProvider ConfigProvider;
        /// <summary>
        /// Its token is given to every HttpClientWrapper created here and to the paged fetches, so
        /// one Cancel in BeginShutdown stops all of them together.
        /// </summary>
        protected readonly CancellationTokenSource ShutdownCancellationTokenSource;
        /// <summary>
        /// Both ThrowIfHttpFailed variants and ThrowIfHttpFailedMapping hand responses to this
        /// helper to turn failures into provider exceptions.
        /// </summary>
        protected CommonProviderExceptionHelper CommonProviderExceptionHelper;
        /// <summary>
        /// Set only by the five-argument SetDriveData. DriveRootPath is removed from item parent
        /// paths when nodes and URLs are built, and DriveItemsUrl is the prefix of nearly every
        /// item request in this class.
        /// </summary>
        protected string DriveBaseUrl { get; private set; }
        protected string DriveRootPath { get; private set; }
        protected string DriveItemsUrl { get; private set; }
        /// <summary>
        /// Left null by the two-argument SetDriveData overload. The SharePoint primary client, the
        /// fast folder listing and GetFolderPermissions all read members of it, so they depend on
        /// the five-argument overload having run.
        /// </summary>
        protected SPODriveData SharePointDriveData { get; private set; }

        /// <summary>
        /// Read on every request by GetPrimaryHttpClient; any value other than MSGraph or
        /// SharePoint makes that method throw.
        /// </summary>
        protected PrimaryHttpClientTypes PrimaryHttpClientType { get; private set; }

        /// <summary>
        /// Holds the last state accepted by SetAuthenticationState. It supplies the tenancy id for
        /// telemetry and is passed to the mapping failure check.
        /// </summary>
        protected ProviderAuthState AuthenticationState { get; private set; }

        protected CloudDriveProperties CloudDriveProperties { get; private set; }

        /// <summary>
        /// Starts false and is set only by SetMappingAsFinished. The unauthorized callback reads it
        /// at the moment it fires, to choose between throwing and raising OnUnauthorized.
        /// </summary>
        protected bool MappingIsFinished { get; private set; }

        public CloudDriveContext CloudDriveContext { get; private set; }

        /// <summary>
        /// Comes either from the SharePoint drive data's Graph drive id or from the id passed to
        /// the short SetDriveData overload, and is copied onto every client's telemetry context.
        /// </summary>
        public string CloudDriveResourceId { get; private set; }

        /// <summary>
        /// Written through SetMappingId, which keeps the first non-empty value it receives.
        /// </summary>
        public string MappingId { get; private set; }

        /// <summary>
        /// Raised from the progress callbacks of RemoteRead and Upload with the bytes processed so
        /// far and the expected total size.
        /// </summary>
        public event EventHandler<ProviderProgressEventArgs> OnProviderProgress;

        /// <summary>
        /// Raised only after SetMappingAsFinished, when a client's unauthorized callback fires;
        /// before that the callback throws instead.
        /// </summary>
        public event EventHandler OnUnauthorized;

        /// <summary>
        /// Called on each upload progress tick. Once it returns false the transfer still runs to
        /// the end, but Upload skips the commit and returns an empty result.
        /// </summary>
        public CanUploadCommitDelegate CanUploadCommitDelegate { get; set; } = null!;

        /// <summary>
        /// Supplies each upload chunk from the local id, offset and length. It starts as null and
        /// must be assigned before Upload is called.
        /// </summary>
        public ReadFileDelegate ReadLocalFileDelegate { get; set; } = null!;

        private readonly IMemoryCache _memoryCache;
        private readonly IHttpClientFactory _httpClientFactory;
        /// <summary>
        /// Holds one client per SharePoint host and port, keyed by SPOUrlHelper.GetSafeHostAndPort.
        /// Every access locks the dictionary itself, because SetAuthenticationState can replace
        /// entries while requests are looking them up.
        /// </summary>
        private readonly Dictionary<string, HttpClientWrapper> _sharePointClients;

        /// <summary>
        /// Creates only the Graph client here and wires its unauthorized callback at once.
        /// SharePoint clients appear later, when SetAuthenticationState receives their realms, and
        /// MappingIsFinished starts false.
        /// </summary>
        protected BaseMicrosoft365Endpoint(IHttpClientFactory httpClientFactory, IFileDownloader downloader, IFileUploader uploader,
            ILogger logger, IConfigProvider configProvider, IMemoryCache memoryCache, IEnumerable<ICacheStorageTypeExecutionHelper> cacheExecutionHelpers)
        {
            ShutdownCancellationTokenSource = new CancellationTokenSource();
            _memoryCache = memoryCache;
            _httpClientFactory = httpClientFactory;
            _sharePointClients = new Dictionary<string, HttpClientWrapper>();
            // The factory client is named after the concrete subclass's full type name, and this
            // same name is used for SharePoint clients created later.
            GraphClient = new HttpClientWrapper(httpClientFactory.CreateClient(GetType().FullName), _memoryCache, ShutdownCancellationTokenSource.Token, "application/json");
            ConnectHttpClientWrapper(GraphClient);
            Downloader = downloader;
            Uploader = uploader;
            Log = logger;
            ConfigProvider = configProvider;
            CommonProviderExceptionHelper = new CommonProviderExceptionHelper(CloudDriveContext, logger, ShutdownCancellationTokenSource);
            MappingIsFinished = false;
        }

        /// <summary>
        /// Returns null when no client has been registered for the URL's host and port, for example
        /// before SetAuthenticationState has delivered a token for that SharePoint realm.
        /// </summary>
        protected HttpClientWrapper TryGetSharepointClient(Uri targetUrl)
        {
            var urlHelper = new SPOUrlHelper(targetUrl);
            HttpClientWrapper result;
            lock (_sharePointClients)
            {
                _sharePointClients.TryGetValue(urlHelper.GetSafeHostAndPort(), out result);
            }

            return result;
        }

        /// <summary>
        /// Throwing form of the lookup, used where a SharePoint request cannot go ahead without a
        /// client; it raises SharePointClientNotFound with the URL in the message.
        /// </summary>
        protected HttpClientWrapper GetSharepointClient(Uri targetUrl)
        {
            var result = TryGetSharepointClient(targetUrl);
            if (result == null) throw new ProviderException(ProviderError.SharePointClientNotFound, $"SharePoint client for {targetUrl} is not found");
            return result;
        }

        /// <summary>
        /// Resolves the client on every call rather than caching it, so a SharePoint client
        /// replaced by a later SetAuthenticationState is used by the next request.
        /// </summary>
        private HttpClientWrapper GetPrimaryHttpClient()
        {
            switch (PrimaryHttpClientType)
            {
                case PrimaryHttpClientTypes.MSGraph:
                    {
                        return GraphClient;
                    }
                case PrimaryHttpClientTypes.SharePoint:
                    {
                        // In SharePoint mode the client is found by the host of the document
                        // library URL, so that host must have been among the SharePoint
                        // authentications already applied.
                        return GetSharepointClient(SharePointDriveData.SPOLibraryUrlHelper.Url);
                    }
                default:
                    {
                        throw new InvalidOperationException("PrimaryHttpClientType is not set");
                    }
            }
        }

        /// <summary>
        /// Copies drive, mapping, application and tenancy identifiers onto each client's default
        /// telemetry context. The client list is copied under the lock and updated outside it. This
        /// runs again after every drive-data or authentication change, so SharePoint clients
        /// created later get the same values.
        /// </summary>
        private void ApplyTelemetryHeaders()
        {
            var clients = new List<HttpClientWrapper> { GraphClient };
            lock (_sharePointClients)
            {
                clients.AddRange(_sharePointClients.Values);
            }

            foreach (var client in clients)
            {
                client.DefaultTelemetryContext.TelemetryCategoryResourceId = CloudDriveResourceId;
                // Records each client's own base address, so Graph and SharePoint requests report
                // different backends.
                client.DefaultTelemetryContext.RemoteBackendService = client.BaseAddress.ToString();
                client.DefaultTelemetryContext.EndpointType = GetType().Name;
                client.DefaultTelemetryContext.BifrostDriveId = MappingId;
                // Reads CloudDriveContext, which exists only after Initialize, so that call has to
                // come first.
                client.DefaultTelemetryContext.ApplicationId = CloudDriveContext.ApplicationId;
                if (AuthenticationState != null)
                {
                    client.DefaultTelemetryContext.ProviderTenancyId = AuthenticationState.GraphTenancyId;
                }
            }
        }

        /// <summary>
        /// Derives all drive URLs from two fragments. For example, basePath "/v1.0" and drivePath
        /// "/drives/abc" give DriveBaseUrl "/v1.0/drives/abc", DriveRootPath "/drives/abc/root:"
        /// and DriveItemsUrl "/v1.0/drives/abc/items". The resource id is taken from the SharePoint
        /// drive data, so that argument must not be null.
        /// </summary>
        protected void SetDriveData(
            PrimaryHttpClientTypes primaryHttpClientType,
            string basePath,
            string drivePath,
            SPODriveData sharepointDriveData,
            CloudDriveProperties driveProperties)
        {
            DriveBaseUrl = basePath + drivePath;
            DriveRootPath = drivePath + "/root:";
            DriveItemsUrl = DriveBaseUrl + "/items";
            PrimaryHttpClientType = primaryHttpClientType;
            SharePointDriveData = sharepointDriveData;
            CloudDriveProperties = driveProperties;
            CloudDriveResourceId = sharepointDriveData.MsGraphDriveId;

            ApplyTelemetryHeaders();
        }

        /// <summary>
        /// Sets only the client type and resource id. The drive URLs and SharePointDriveData keep
        /// whatever values they had, and CloudDriveProperties becomes a fresh default instance that
        /// GetPreviousVersion would read.
        /// </summary>
        protected void SetDriveData(PrimaryHttpClientTypes primaryHttpClientType, string driveId)
        {
            PrimaryHttpClientType = primaryHttpClientType;
            CloudDriveProperties = new CloudDriveProperties();
            CloudDriveResourceId = driveId;

            ApplyTelemetryHeaders();
        }

        /// <summary>
        /// GetNodeUrl and the root case of GetCoAuthNodeInfo build on this URL after trimming a
        /// trailing slash, so it must be set before they run.
        /// </summary>
        protected void SetContextUrl(string rootUrl)
        {
            CloudDriveContext.RootUrl = rootUrl;
            Log?.Debug(CloudDriveContext, $"Endpoint context root url is: {rootUrl}");
        }

        /// <summary>
        /// Cancels the shared token first so that pending requests and paged fetches stop. Then it
        /// shuts down the transfer helpers, and ThrowIfShutdownRequested throws from then on.
        /// </summary>
        public virtual void BeginShutdown()
        {
            ShutdownCancellationTokenSource.Cancel();
            Downloader.Shutdown();
            Uploader.Shutdown();
        }

        /// <summary>
        /// Pauses the uploader rather than shutting it down, so EnableUploads can resume it with
        /// the same instance.
        /// </summary>
        public virtual void DisableUploads()
        {
            Uploader.SetPause(true);
        }

        public virtual void EnableUploads()
        {
            Uploader.SetPause(false);
        }

        public virtual void DisableDownloads()
        {
            Downloader.DisableDownloads();
        }

        public virtual void EnableDownloads()
        {
            Downloader.EnableDownloads();
        }

        /// <summary>
        /// Ids that start with '$' are ignored, and the first non-empty id sticks. For example,
        /// SetMappingId("m1") followed by SetMappingId("m2") leaves "m1". A null id is stored but
        /// still counts as unset, so a later id replaces it.
        /// </summary>
        public void SetMappingId(string id)
        {
            if (id != null && id.StartsWith("$")) return;

            if (string.IsNullOrEmpty(MappingId)) MappingId = id;
        }

        public CancellationToken GetShutdownCancellationToken()
        {
            return ShutdownCancellationTokenSource.Token;
        }

        /// <summary>
        /// Replaces CloudDriveContext with a new one that carries only the application id. Logging,
        /// telemetry and the upload-session cache all read this object. The limiters, null by
        /// default, are passed straight to the uploader and downloader.
        /// </summary>
        public void Initialize(string applicationId, StreamBandwidthLimiter uploadBandwidthLimiter = null, StreamBandwidthLimiter downloadBandwidthLimiter = null)
        {
            CloudDriveContext = new CloudDriveContext
            {
                ApplicationId = applicationId,
            };

            Uploader.SetBandwidthLimiter(uploadBandwidthLimiter);
            Downloader.SetBandwidthLimiter(downloadBandwidthLimiter);
        }

        /// <summary>
        /// Affects only the Graph client; SharePoint clients take their base address from the realm
        /// in SetAuthenticationState.
        /// </summary>
        public void SetPrimaryClientBaseUrl(string url)
        {
            GraphClient.BaseAddress = new Uri(url);
        }

        public void SetMappingAsFinished()
        {
            MappingIsFinished = true;
        }

        /// <summary>
        /// Has nothing to clear at this level; it returns a completed task that subclasses may
        /// override.
        /// </summary>
        public virtual Task ClearCache()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Throws RemoteLinkNotImplemented unless a subclass overrides it.
        /// </summary>
        public virtual Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink)
        {
            throw new ProviderException(ProviderError.RemoteLinkNotImplemented, (string)null);
        }

        /// <summary>
        /// Without a token the delta call lists the whole subtree under syncRootId and the result
        /// is marked Full; with a token only changes since then come back and it is marked Regular.
        /// All pages are collected before processing, and the next token is cut from the final
        /// delta link.
        /// </summary>
        public virtual async Task<ProviderResult<DeltaResponse>> RequestDelta(string syncRootId, string deltaToken)
        {
            var result = new DeltaResponse { DeltaSyncRootId = syncRootId };
            var url = DriveItemsUrl + "/" + syncRootId + "/delta";
            url += "?$select=id,ctag,Name,Size,File,Folder,Package,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds";
            if (!string.IsNullOrEmpty(deltaToken))
            {
                result.DeltaType = DeltaType.Regular;
                url += "&token=" + deltaToken;
            }
            else
            {
                result.DeltaType = DeltaType.Full;
            }

            var (response, children) = await GetPrimaryHttpClient().GetAllPagesAsync<DriveItem>(
                HttpTelemetryCategory.Delta, url, ShutdownCancellationTokenSource.Token);

            // Runs before the delta link is read, because a failed response has no usable link to
            // split.
            await ThrowIfHttpFailed(response);

            var ignoredNodes = new List<string>();

            // The token is whatever follows "token=" in the link, so a link ending
            // "delta?token=abc" yields "abc".
            result.DeltaToken = children.DeltaLink.Split("token=")[1];
            // Items repeated across pages collapse to their last occurrence. Packages are dropped,
            // and so is any item whose parent was dropped earlier in the sequence; only
            // descendants listed after their package are removed this way.
            result.DeltaNodes = children.Value
                .GroupBy(x => x.Id).Select(x => x.Last())
                .Select(x =>
                {
                    if (x.Package != null || ignoredNodes.Contains(x.ParentReference.Id)) ignoredNodes.Add(x.Id);
                    return x.ToNode(DriveRootPath);
                })
                .Where(x => !ignoredNodes.Contains(x.Id))
                .ToList();

            return new ProviderResult<DeltaResponse>(result);
        }

        /// <summary>
        /// Asks for token=latest with $top=1. This returns a current delta link without listing the
        /// drive, so the next Regular delta starts from now. The only node returned is the sync
        /// root, fetched separately as the reference point.
        /// </summary>
        public virtual async Task<ProviderResult<DeltaResponse>> RequestSmartInitDelta(string syncRootId)
        {
            var result = new DeltaResponse
            {
                DeltaType = DeltaType.SmartInit,
                DeltaSyncRootId = syncRootId
            };

            var url = DriveItemsUrl + "/" + syncRootId + "/delta?token=latest";
            url += "&$select=id,ctag,Name,Size,File,Folder,Package,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds&$top=1";
            // A single request with no paging, because only the delta link of the first page is
            // needed.
            var response = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.Delta, url);
            await ThrowIfHttpFailed(response);

            var deltaResponse = JsonConvert.DeserializeObject<Children<DriveItem>>(await response.Content.ReadAsStringAsync());
            result.DeltaToken = deltaResponse.DeltaLink.Split("token=")[1];

            // Download root node as per SmartInit protocol: it can be used as reference point for any other subsequent searches
            var rootItem = await GetDriveItem(syncRootId, "$select=id,ctag,Name,Size,File,Folder,CreatedDateTime,LastModifiedDateTime,ParentReference");

            List<Node> deltaNodes = new List<Node> { rootItem.ToNode(DriveRootPath) };
            result.DeltaNodes = deltaNodes;

            return new ProviderResult<DeltaResponse>(result);
        }

        /// <summary>
        /// Downloads the current content and checks it against the expected content tag and size.
        /// If the downloader reports newer or differently sized content, it tries the exact version
        /// in the VersionId property, or else the newest version whose size equals totalSize. If
        /// neither works, it returns NotFound with the item's current tag, size, time and version
        /// so the caller can reconcile. Other failures are rethrown as ProviderException.
        /// </summary>
        public virtual async Task<ProviderResult<RemoteReadResponse>> RemoteRead(ProviderProperties properties, string id, string expectedContentTag, string filePath, long totalSize)
        {
            // A zero-length file needs no request, so success is returned without a tag, size or
            // version, and filePath is left as it is.
            if (totalSize == 0)
            {
                Log?.Debug(CloudDriveContext, $"{id} has a total size of 0 so returning without content");
                return new ProviderResult<RemoteReadResponse>(new RemoteReadResponse
                {
                    Error = new ErrorResponse
                    {
                        Error = ProviderError.Success,
                        RetryIntervalSecs = 0,
                    }
                });
            }

            var downloadUri = DriveItemsUrl + "/" + id + "/content";
            Log?.Debug(CloudDriveContext, $"Downloading what we think is the most recent version on url {downloadUri} for {id}");
            RemoteReadResponse readResponse = null;
            try
            {
                // Passes the expected tag and size so the downloader can reject stale or resized
                // content with the two exceptions handled below.
                var downloadResponse = await Downloader.Download(CloudDriveContext, GetPrimaryHttpClient(),
                    downloadUri, filePath, expectedContentTag,
                    totalSize, totalBytesProcessed =>
                    {
                        OnProviderProgress?.Invoke(this,
                            new ProviderProgressEventArgs(CloudDriveContext, id, ProcessType.Download,
                                totalBytesProcessed, totalSize, Log));
                    });
                readResponse = new RemoteReadResponse
                {
                    Error = downloadResponse
                };
            }
            catch (Exception readingError) when (readingError is DownloadOutOfDateException or DownloadSizeNotMatchedException)
            {
                try
                {
                    var versionId = properties?.GetValue("VersionId");

                    if (!string.IsNullOrEmpty(versionId))
                    {
                        Log?.Debug(CloudDriveContext, $"The remote version does not match the current local version, attempting based on versionId {versionId}");
                        // Uses the stored version id in the Graph versions URL, for example
                        // items/{id}/versions/{versionId}/content.
                        downloadUri = $"{DriveItemsUrl}/{id}/versions/{versionId}/content";
                        // Passes no expected tag here, unlike the first attempt; only the total
                        // size goes to the downloader.
                        var versionDownloadResponse = await Downloader.Download(CloudDriveContext, GetPrimaryHttpClient(),
                            downloadUri, filePath, null,
                            totalSize, totalBytesProcessed =>
                            {
                                OnProviderProgress?.Invoke(this, 
                                    new ProviderProgressEventArgs(CloudDriveContext, id, ProcessType.Download,
                                        totalBytesProcessed, totalSize, Log)); });
                        readResponse = new RemoteReadResponse
                        {
                            Error = versionDownloadResponse
                        };
                    }
                    else
                    {
                        Log?.Debug(CloudDriveContext, $"There is no versionId, falling back to getting version based on the size {totalSize}");
                        // Throws DownloadNoPreviousVersionException when no version of exactly
                        // this size exists, and the catch below handles it.
                        var previousVersion = await GetPreviousVersion(id, totalSize);
                        downloadUri = $"{DriveItemsUrl}/{id}/versions/{previousVersion}/content";
                        var versionDownloadResponse = await Downloader.Download(CloudDriveContext, GetPrimaryHttpClient(),
                            downloadUri, filePath, null,
                            totalSize, totalBytesProcessed =>
                            {
                                OnProviderProgress?.Invoke(this, 
                                    new ProviderProgressEventArgs(CloudDriveContext, id, ProcessType.Download,
                                        totalBytesProcessed, totalSize, Log)); });

                        readResponse = new RemoteReadResponse
                        {
                            Error = versionDownloadResponse
                        };
                    }
                }
                catch (Exception downloadError)
                {
                    Log?.Debug(CloudDriveContext, $"Unable to download previous version of the file with error: '{(downloadError.InnerException ?? downloadError).GetType().Name}' {downloadError.Message}");
                    Log?.Trace(CloudDriveContext, $"Trace stack for download failure: {downloadError.StackTrace}");
                }

                if (readResponse == null)
                {
                    // Refetches the tag, size, time and list-item _UIVersionString so the NotFound
                    // reply shows the caller the item's current remote state.
                    var item = await GetDriveItem(id, "$expand=listitem($select=id;$expand=fields($select=_UIVersionString))&$select=id,ctag,size,LastModifiedDateTime,listitem");
                    if (item == null) throw new ProviderException(ProviderError.NotFound);
                    readResponse = new RemoteReadResponse
                    {
                        Error = new ErrorResponse { Error = ProviderError.NotFound },
                        CTag = item.CTag,
                        Size = item.Size,
                        ModifiedTime = DateTimeHelpers.DateTimeToISO(item.LastModifiedDateTime),
                        ProviderProperties = new ProviderProperties { { "VersionId", item.ListItem.Fields.VersionId } }
                    };
                }
            }
            catch (Exception miscellaneousError)
            {
                // Reached for anything other than the two stale-content exceptions on the first
                // download. The inner exception, when present, becomes the cause of the new
                // ProviderException.
                Log?.Debug(CloudDriveContext, $"Unable to download latest version of the file with error: '{(miscellaneousError.InnerException ?? miscellaneousError).GetType().Name}' {miscellaneousError.Message}");
                Log?.Trace(CloudDriveContext, $"Trace stack for download failure: {miscellaneousError.StackTrace}");
                throw new ProviderException(miscellaneousError.InnerException ?? miscellaneousError, "Unable to download the latest version of the file");
            }

            return new ProviderResult<RemoteReadResponse>(readResponse);
        }

        /// <summary>
        /// Downloads the latest content with no tag or size check and no version fallback. Progress
        /// is only logged and never raised as OnProviderProgress, and only the error part of the
        /// downloader result is returned.
        /// </summary>
        public virtual async Task<ProviderResult<ProviderError>> Download(string id, string filePath)
        {
            var downloadUri = DriveItemsUrl + "/" + id + "/content";
            Log?.Debug(CloudDriveContext, $"Direct downloading of the most recent version on url {downloadUri} for {id}");

            return new ProviderResult<ProviderError>(
                (await Downloader.Download(CloudDriveContext, GetPrimaryHttpClient(), downloadUri, filePath,
                    null,
                    null, totalBytesProcessed => 
                    { 
                        Log?.Debug(CloudDriveContext, $"Downloading progress for direct download of {id}: {totalBytesProcessed} bytes");
                    })
                ).Error
            );
        }

        /// <summary>
        /// Creates an empty file or folder by posting to the parent's children collection, then
        /// stamps both creation and modification time with the caller's timestamp. A name clash
        /// comes back as ConflictException carrying the existing node. For files, the version id is
        /// reported only when the tag from the create reply still matches a fresh read, meaning
        /// nothing changed the file in between.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> Create(NodeType nodeType,
            string parentRemoteId, string path, string createdTime)
        {
            // Any other node type is rejected before any request is sent.
            if (nodeType != NodeType.File && nodeType != NodeType.Directory)
            {
                Log?.Error(CloudDriveContext, $"Unexpected node type as input: {nodeType}");
                throw new ProviderException(ProviderError.CreateUnexpectedTypeError, (string)null);
            }

            // PrepareOperation takes the last path segment as the name, so "docs/a/report.txt"
            // creates "report.txt" under parentRemoteId.
            var (itemName, createdDateTime) = PrepareOperation(path, createdTime);

            var createItemRequestBody = nodeType == NodeType.Directory
                ? new CreateItemRequest { Name = itemName, Folder = new { } }
                : new CreateItemRequest { Name = itemName, File = new { } };

            var driveItemsChildrenUrl = DriveItemsUrl + "/" + parentRemoteId + "/children";

            var response = await GetPrimaryHttpClient().PostAsJsonAsync(HttpTelemetryCategory.MetaOperation,
                driveItemsChildrenUrl, createItemRequestBody);

            // The remote id is empty, so only the name-clash branch of ThrowIfConflict can apply.
            // It runs before ThrowIfHttpFailed so that a 409 or 403 is checked as a clash first.
            await ThrowIfConflict(response, "", parentRemoteId, itemName);
            await ThrowIfHttpFailed(response);

            var result = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
            var resultNode = result.ToNode(DriveRootPath);

            // Both timestamps get the caller's created time. UpdateTimestamp swallows its own
            // failures, so a failed stamp does not undo or fail the create.
            var setCreationTimestampRequestBody = new FileSystemInfoRequest(createdDateTime, createdDateTime);
            await UpdateTimestamp(resultNode.Id, setCreationTimestampRequestBody);

            var nodeUpdate = new NodeUpdate
            {
                Id = result.Id,
                ParentId = resultNode.ParentId,
                Path = resultNode.Path,
                CreatedTime = DateTimeHelpers.DateTimeToISO(createdDateTime),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(createdDateTime),
                Deleted = false,
            };

            if (nodeType == NodeType.File)
            {
                // Reads the item again with its list item, because the create reply does not
                // include the _UIVersionString version field.
                var driveItem = await GetDriveItem(resultNode.Id, "$expand=listitem($select=id;$expand=fields($select=_UIVersionString))&$select=id,ctag,listitem");

                ProviderProperties providerProperties = null;
                // If the tags differ, something changed the file after creation, so the version
                // would not match the returned tag and is left out.
                if (resultNode.ContentTag == driveItem.CTag)
                {
                    providerProperties = new ProviderProperties { { "VersionId", driveItem.ListItem.Fields.VersionId } };
                }

                nodeUpdate.ContentTag = resultNode.ContentTag;
                nodeUpdate.Size = resultNode.Size;
                nodeUpdate.ProviderProperties = providerProperties;
            }

            return new ProviderResult<NodeUpdate>(nodeUpdate);
        }

        /// <summary>
        /// Before renaming, refetches the node and reports a Conflict if it was deleted or no
        /// longer sits under originParentRemoteId with the origin name. Then it patches the name
        /// and parent, with overwrite choosing replace or fail. The modified time returned is the
        /// caller's value; no timestamp patch is sent.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> Move(string remoteId,
            string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath,
            string modifiedTime, bool overwrite)
        {
            await ThrowIfStateConflict(remoteId, driveNode =>
            {
                if (driveNode.Deleted != null)
                {
                    Log?.Debug(CloudDriveContext, $"Unexpected origin deletion is detected for id: {remoteId}");
                    return true;
                }

                var originFileName = GetFileName(originPath);
                var originParentIdFromApi = originParentRemoteId;
                var originFileNameFromApi = driveNode.Name;
                var driveNodeParentId = driveNode.ParentReference?.Id;
                // Parent ids are compared exactly and names without regard to case. A node without
                // a parent reference yields null, which never equals the origin id, so that case
                // also counts as a conflict.
                if (!originParentIdFromApi.Equals(driveNodeParentId) || !originFileName.Equals(originFileNameFromApi, StringComparison.OrdinalIgnoreCase))
                {
                    Log?.Debug(CloudDriveContext, $"Origin state conflict ({originParentIdFromApi} != {driveNodeParentId} || {originFileName} != {originFileNameFromApi}) is detected for id: {remoteId}");
                    return true;
                }

                return false;
            });

            var (itemName, modifiedDateTime) = PrepareOperation(targetPath, modifiedTime);

            // A "fail" conflict behavior makes an existing target name come back as an error
            // status, which ThrowIfConflict then resolves to the clashing node.
            var request = new MoveItemRequest()
            {
                Name = itemName,
                ConflictBehavior = overwrite ? "replace" : "fail",
                ParentReference = new ParentReference
                {
                    Id = targetParentRemoteId
                }
            };

            var url = DriveItemsUrl + "/" + remoteId;

            var response = await GetPrimaryHttpClient().PatchAsJsonAsync(HttpTelemetryCategory.MetaOperation,
                url, request);

            // With both a target parent and a name, 409 or 403 is looked up by path and a match on
            // the node itself is ignored. Otherwise 412, 404 or 410 is looked up by id.
            await ThrowIfConflict(response, remoteId, targetParentRemoteId, itemName);
            await ThrowIfHttpFailed(response);

            var result = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
            var resultNode = result.ToNode(DriveRootPath);
            return new ProviderResult<NodeUpdate>(new NodeUpdate
            {
                Id = result.Id,
                ParentId = resultNode.ParentId,
                Path = resultNode.Path,
                ModifiedTime = DateTimeHelpers.DateTimeToISO(modifiedDateTime)
            });
        }

        /// <summary>
        /// Refuses to delete a folder that still has children, reporting a Conflict with the node's
        /// current state, so deletes must go bottom-up. With a tag, If-Match makes the delete
        /// conditional, and a mismatch answered with 412 becomes a ConflictException carrying the
        /// latest state.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> Delete(string remoteId, string expectedContentTag)
        {
            await ThrowIfStateConflict(remoteId, driveNode =>
            {
                // Files have no Folder facet and count as zero children, so only non-empty folders
                // are blocked here.
                if ((driveNode.Folder?.ChildCount ?? 0) > 0)
                {
                    Log?.Debug(CloudDriveContext, $"Attempt to delete non-empty folder with id {remoteId} ({driveNode.Name})", "Delete");
                    return true;
                }

                return false;
            });
            
            var url = DriveItemsUrl + "/" + remoteId;
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            if (!string.IsNullOrEmpty(expectedContentTag)) request.Headers.IfMatch.Add(new EntityTagHeaderValue(expectedContentTag));

            var response = await GetPrimaryHttpClient().SendAsync(HttpTelemetryCategory.MetaOperation, request);
            await ThrowIfConflict(response, remoteId);
            await ThrowIfHttpFailed(response);

            return new ProviderResult<NodeUpdate>(new NodeUpdate
            {
                Id = remoteId,
                Deleted = true
            });
        }

        /// <summary>
        /// Empties a file by putting zero bytes to its content, then sets the modification time and
        /// reads back the version. Unlike Delete, the If-Match header is always added, so the tag
        /// must be a valid entity tag.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> Truncate(string remoteId, string expectedContentTag, string modifiedTime)
        {
            var modifiedDateTime = DateTimeHelpers.ParseTimestamp(modifiedTime);
            var url = DriveItemsUrl + "/" + remoteId + "/content";
            // a truncated file is a file with no content
            var request = new HttpRequestMessage(HttpMethod.Put, url);
            request.Headers.IfMatch.Add(new EntityTagHeaderValue(expectedContentTag));
            request.Content = new StringContent(string.Empty, Encoding.UTF8, "application/octet-stream");

            var response = await GetPrimaryHttpClient().SendAsync(HttpTelemetryCategory.FileUpload, request);
            await ThrowIfConflict(response, remoteId);
            await ThrowIfHttpFailed(response);
            var result = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());

            var setModificationTimestampRequestBody = new FileSystemInfoRequest(modifiedDateTime);
            await UpdateTimestamp(remoteId, setModificationTimestampRequestBody);

            // Fetched after the timestamp patch so the tag compared below reflects any change that
            // patch made.
            var driveItem = await GetDriveItem(remoteId, "$expand=listitem($select=id;$expand=fields($select=_UIVersionString))&$select=id,ctag");

            ProviderProperties providerProperties = null;
            // The version is reported only when the truncate reply's tag is still current, for the
            // same reason as in Create.
            if (result.CTag == driveItem.CTag)
            {
                providerProperties = new ProviderProperties { { "VersionId", driveItem.ListItem.Fields.VersionId } };
            }

            return new ProviderResult<NodeUpdate>(new NodeUpdate
            {
                Id = remoteId,
                ContentTag = result.CTag,
                Size = result.Size,
                ModifiedTime = DateTimeHelpers.DateTimeToISO(modifiedDateTime),
                ProviderProperties = providerProperties
            });
        }

        /// <summary>
        /// With a file name, resolves one item by path relative to parentId and returns a single
        /// node. Without a name, lists the parent's children. Any HTTP failure of the path lookup
        /// is raised by ThrowIfHttpFailed rather than returned as an empty list.
        /// </summary>
        public virtual async Task<ProviderResult<List<Node>>> FindFiles(string parentId, string fileName)
        {
            var result = new List<Node>();
            if (!string.IsNullOrEmpty(fileName))
            {
                // Case where the file to find (fileName) is inside the folder defined by the parentId 
                var url = $"{DriveItemsUrl}/{parentId}:/{string.Join("/", fileName.Split('/').Select(Uri.EscapeDataString))}" +
                          "?$expand=listitem($select=id;$expand=fields($select=_UIVersionString))" +
                          "&$select=id,ctag,Name,Size,File,Folder,Package,CreatedDateTime,LastModifiedDateTime," +
                          "ParentReference,SharePointIds,listitem";

                var response = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.FindFiles, url);
                await ThrowIfHttpFailed(response);

                // NOTE: these requests aren't paged as they normally return a single DriveItem
                var driveItem = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
                result.Add(driveItem.ToNode(DriveRootPath));
            }
            else
            {
                // Case where the file to find is the folder defined by the parentId
                var nodes = await GetFolderItems(parentId);
                // A null or empty listing leaves the result empty rather than failing.
                if (nodes != null && nodes.Any())
                {
                    result.AddRange(nodes);
                }
            }

            return new ProviderResult<List<Node>>(result);
        }

        /// <summary>
        /// Reports NotSupported without sending any request; subclasses override it where webhooks
        /// exist.
        /// </summary>
        public virtual async Task<ProviderResult<SubscribeResponse>> SubscribeResource(string webHookUrl, int durationSeconds, string clientData)
        {
            return new ProviderResult<SubscribeResponse>(new SubscribeResponse
            {
                State = SubscriptionState.NotSupported
            });
        }

        /// <summary>
        /// Also answers NotSupported locally, matching SubscribeResource.
        /// </summary>
        public virtual async Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(string subscriptionId)
        {
            return new ProviderResult<UnsubscribeResponse>(new UnsubscribeResponse
            {
                State = SubscriptionState.NotSupported
            });
        }

        /// <summary>
        /// With fast listing on, which is the default when the config or setting is absent, it
        /// first reads the folder's child count and uses the SharePoint list stream above 999
        /// children. So 1000 children go through SharePoint and 999 through Graph paging. A missing
        /// item or Folder facet makes the comparison false, so such folders use Graph.
        /// </summary>
        private async Task<List<Node>> GetFolderItems(string parentId)
        {
            var enableFastFindFiles = ConfigProvider?.GetConfig()?.FeatureEnableFastFindFiles ?? true;
            if (enableFastFindFiles)
            {
                var item = await GetDriveItem(parentId, "$select=id,weburl,folder");
                Log.Debug(CloudDriveContext, $"Number of children in the folder is #{item?.Folder?.ChildCount}");
                if (item?.Folder?.ChildCount > 999)
                {
                    return await GetFolderItemsSPO(item);
                }

                return await GetFolderItemsGraph(parentId);
            }
            return await GetFolderItemsGraph(parentId);
        }

        /// <summary>
        /// Pages through the children with list-item version fields expanded and logs the running
        /// count after each page. It then drops repeats and packages the same way RequestDelta
        /// does.
        /// </summary>
        private async Task<List<Node>> GetFolderItemsGraph(string parentId)
        {
            Log.Debug(CloudDriveContext, $"Use Graph API for FindFiles: {parentId}");
            var findFilesUrl = DriveItemsUrl + "/" + parentId + "/children?$expand=listitem($select=id;$expand=fields($select=_UIVersionString))" +
                                "&$select=id,ctag,Name,Size,File,Folder,Package,CreatedDateTime,LastModifiedDateTime," +
                                "ParentReference,SharePointIds,listitem";
            // The callback receives the page URL and the number of items retrieved so far, and is
            // used only for logging.
            Action<string, int> findFilesWorkProgressCallback = (url, count) =>
                Log.Debug(CloudDriveContext, $"FindFiles for {url} has total numbers of retrieved items till now: {count}.");
            var (response, children) = await GetPrimaryHttpClient().GetAllPagesAsync<DriveItem>(
                HttpTelemetryCategory.FindFiles, findFilesUrl, ShutdownCancellationTokenSource.Token,
                pageReceivedCallback: findFilesWorkProgressCallback);

            await ThrowIfHttpFailed(response);

            var ignoredNodes = new List<string>();

            return children.Value
                .GroupBy(x => x.Id).Select(x => x.Last())
                .Select(x =>
                {
                    // applications (like OneNote/Whiteboard) are not expected to persist locally because they doesn't have real data stream equivalent
                    if (x.Package != null || ignoredNodes.Contains(x.ParentReference.Id)) ignoredNodes.Add(x.Id);
                    return x.ToNode(DriveRootPath);
                })
                .Where(x => !ignoredNodes.Contains(x.Id))
                .ToList();
        }

        /// <summary>
        /// Lists children through the list's RenderListDataAsStream endpoint on the SharePoint
        /// client for the library host. SharePoint item ids are turned back into drive item ids
        /// using the drive's site and web ids. The parent's web URL, id and child count are passed
        /// in so the helper can scope and size the listing.
        /// </summary>
        private async Task<List<Node>> GetFolderItemsSPO(DriveItem baseFolderItem)
        {
            Log.Debug(CloudDriveContext, $"Use SPO API for FindFiles: {baseFolderItem.Id}");

            var folderUrl = SharePointDriveData.SPOLibraryUrlHelper.GetSitePathFromDocumentLibraryUrl() + $"/_api/Web/Lists(guid'{SharePointDriveData.ListId}')/RenderListDataAsStream";
            var driveRemoteIdConversion = new DriveRemoteIdConversion(SharePointDriveData.SiteId, SharePointDriveData.WebId);
            var getChildrenHelper = new SPOGetChildrenHelper(Log, CloudDriveContext, GetSharepointClient(SharePointDriveData.SPOLibraryUrlHelper.Url), Uri.UnescapeDataString(SharePointDriveData.SPOLibraryUrlHelper.Url.PathAndQuery), driveRemoteIdConversion,
                4999, folderUrl, new SharePointGetChildrenParent(baseFolderItem.WebUrl, baseFolderItem.Id), baseFolderItem.Folder.ChildCount, ShutdownCancellationTokenSource);
            var response = await getChildrenHelper.RetrieveData();

            await ThrowIfHttpFailed(response);

            // Nodes are read from the helper after RetrieveData, which has to finish first.
            var nodes = getChildrenHelper.GetNodes();

            // A count that differs from the folder's ChildCount is only logged; the nodes are
            // returned as retrieved.
            if (nodes.Count != baseFolderItem.Folder.ChildCount)
            {
                Log.Debug(CloudDriveContext, $"Number of children reported by SPO #{nodes.Count} is not equals to expected #{baseFolderItem.Folder.ChildCount}");
            }

            return nodes;
        }

        /// <summary>
        /// Fetches the same fields as the FindFiles path lookup, so both produce comparable nodes
        /// and version data.
        /// </summary>
        public virtual async Task<ProviderResult<Node>> FindNodeItem(string remoteId)
        {
            var driveItem = await GetDriveItem(remoteId,
                "$expand=listitem($select=id;$expand=fields($select=_UIVersionString))" +
                "&$select=id,ctag,Name,Size,File,Folder,Package,CreatedDateTime,LastModifiedDateTime," +
                "ParentReference,SharePointIds,listitem");

            return new ProviderResult<Node>(driveItem.ToNode(DriveRootPath));
        }

        /// <summary>
        /// Removes any session left from an earlier attempt for this remote id, creates a new one
        /// conditional on expectedContentTag, caches its URL, and streams chunks read through
        /// ReadLocalFileDelegate. A failure during transfer deletes the session and rethrows. If
        /// the commit was refused at any tick, the session stays cached and an empty result is
        /// returned for a later CommitUpload; otherwise the upload is committed at once.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> Upload(string remoteId, string localId, long size, string expectedContentTag, string modifiedTime)
        {
            var uploadSessionUrl = RetrieveCachedUploadSessionUrl(remoteId);

            // Check for an existing upload session
            // If one exists we need to delete it so that we start a new session
            // Previously if a session already exists it causes an existing session error
            if (!string.IsNullOrEmpty(uploadSessionUrl))
            {
                var response = await DeleteUploadSession(uploadSessionUrl);
                Log?.Debug(CloudDriveContext, $"Attempted to delete existing upload session for {remoteId}, response was {response}");
            }

            var uploadSession = await CreateUploadSession(remoteId, expectedContentTag);
            // Cached before the transfer starts, so a later CommitUpload or a retried Upload can
            // find this session by remote id.
            StoreCachedUploadSessionUrl(remoteId, uploadSession.UploadUrl);

            // Starts true and can only move to false, and is read after the transfer to decide
            // whether to commit.
            var commitIsAllowed = true;
            Log?.Debug(CloudDriveContext, $"Start file upload for {remoteId}; total file size = {size}.");
            try
            {
                var uploadResponse = await Uploader.Upload(CloudDriveContext, GraphClient, remoteId, uploadSession.UploadUrl, size,
                    (offset, chunkSize) => ReadLocalFileDelegate(CloudDriveContext, localId, offset, chunkSize), totalBytesProcessed =>
                    {
                        OnProviderProgress?.Invoke(this,
                            new ProviderProgressEventArgs(CloudDriveContext, remoteId, ProcessType.Upload,
                                totalBytesProcessed, size, Log));
                        // The short-circuit means that after the first refusal the delegate is not
                        // called again for later chunks.
                        if (commitIsAllowed && !CanUploadCommitDelegate(CloudDriveContext, remoteId))
                        {
                            Log?.Debug(CloudDriveContext, $"Upload commit is not allowed anymore for remoteId {remoteId}");
                            commitIsAllowed = false;
                        }
                    });
                // The remote id makes 412, 404 or 410 on the final chunk surface as a conflict
                // with the node's latest state.
                await ThrowIfConflict(uploadResponse, remoteId);
                await ThrowIfHttpFailed(uploadResponse);
            }
            catch (Exception)
            {
                // Deletes the session on the server only; its status is logged, and the original
                // exception is rethrown unchanged.
                var deleteSessionResponse = await DeleteUploadSession(uploadSession.UploadUrl);
                Log?.Debug(CloudDriveContext, $"Attempted to delete upload session for {remoteId} because of upload error, response was {deleteSessionResponse}");
                throw;
            }

            Log?.Debug(CloudDriveContext, $"Upload is completed but not committed yet for remoteId {remoteId}");

            if (!commitIsAllowed)
            {
                Log?.Debug(CloudDriveContext, $"Upload commit is not allowed, returning empty result {remoteId}");
                // empty instance for deferred upload commit
                return new ProviderResult<NodeUpdate>();
            }

            Log?.Debug(CloudDriveContext, $"Direct upload commit for remoteId {remoteId}");

            return await CommitUpload(remoteId, size, modifiedTime);
        }

        /// <summary>
        /// Finishes a deferred upload by posting an empty request to the cached session URL. The
        /// reply must carry a tag, or NoUploadSession is thrown and the cached URL is kept. After a
        /// tag arrives the cache entry is removed, and then the modification time is stamped and
        /// the version read back.
        /// </summary>
        public virtual async Task<ProviderResult<NodeUpdate>> CommitUpload(string remoteId, long size,
            string modifiedTime)
        {
            Log?.Debug(CloudDriveContext, $"Committing upload for remoteId {remoteId}");

            var uploadSessionUrl = RetrieveCachedUploadSessionUrl(remoteId);
            // Without a cached URL there is no session to commit, for example after a successful
            // commit already removed it.
            if (string.IsNullOrEmpty(uploadSessionUrl))
            {
                Log?.Error(CloudDriveContext, $"Upload session URL not found for {remoteId}");
                throw new ProviderException(ProviderError.NoUploadSession, (string)null);
            }

            // Ref: https://learn.microsoft.com/en-us/graph/integrate-asynchronous-operations?tabs=http
            var request = new HttpRequestMessage(HttpMethod.Post, uploadSessionUrl);
            var commitDeferResponse = await GetPrimaryHttpClient().SendAsync(HttpTelemetryCategory.FileUpload, request);
            await ThrowIfConflict(commitDeferResponse, remoteId);
            await ThrowIfHttpFailed(commitDeferResponse);

            var response = JsonConvert.DeserializeObject<DriveItem>(await commitDeferResponse.Content.ReadAsStringAsync());
            if (string.IsNullOrEmpty(response.CTag))
            {
                // Large files are considered one of the causes of unusual state when CTAG is not returned from the server instantly
                Log?.Error(CloudDriveContext, $"CTAG is null on the upload commit for {remoteId}");
                throw new ProviderException(ProviderError.NoUploadSession, (string)null);
            }

            // A size mismatch is only logged, and the server's size is what gets returned.
            if (response.Size != size)
            {
                Log?.Debug(CloudDriveContext, $"Uploaded size is not equal to original size for {remoteId}: {response.Size} vs {size}");
            }

            // Removed as soon as the commit is confirmed, before the timestamp and version steps,
            // which can still fail.
            DeleteCachedUploadSessionUrl(remoteId);

            var modifiedDateTime = DateTimeHelpers.ParseTimestamp(modifiedTime);

            var setModificationTimestampRequestBody = new FileSystemInfoRequest(modifiedDateTime);
            await UpdateTimestamp(remoteId, setModificationTimestampRequestBody);

            var driveItem = await GetDriveItem(remoteId, "$expand=listitem($select=id;$expand=fields($select=_UIVersionString))&$select=id,ctag");

            ProviderProperties providerProperties = null;
            // The version is included only when the commit's tag is still current after the
            // timestamp patch.
            if (response.CTag == driveItem.CTag)
            {
                providerProperties = new ProviderProperties { { "VersionId", driveItem.ListItem.Fields.VersionId } };
            }

            return new ProviderResult<NodeUpdate>(new NodeUpdate
            {
                Id = remoteId,
                ContentTag = response.CTag,
                Size = response.Size,
                ModifiedTime = DateTimeHelpers.DateTimeToISO(modifiedDateTime),
                ProviderProperties = providerProperties
            });
        }

        /// <summary>
        /// Checks the state first. A checkout held by someone else throws NodeCheckedOut, and one
        /// held by the current user returns success without a second request. Only an available
        /// file gets the checkout post.
        /// </summary>
        public virtual async Task<ProviderResult<ProviderError>> CheckOut(string remoteId)
        {
            var canaryResult = await CheckOutCanary(remoteId);
            if (canaryResult == CheckedOutResponse.CheckedOut)
            {
                throw new ProviderException(ProviderError.NodeCheckedOut, (string)null);
            }

            if (canaryResult == CheckedOutResponse.CheckedOutByMe)
            {
                return new ProviderResult<ProviderError>(ProviderError.Success);
            }

            var url = DriveItemsUrl + "/" + remoteId + "/checkout";
            var response = await GetPrimaryHttpClient().PostAsync(HttpTelemetryCategory.MetaOperationCheckout, url);
            await ThrowIfHttpFailed(response);

            return new ProviderResult<ProviderError>(ProviderError.Success);
        }

        /// <summary>
        /// Reads CheckoutUserLookupId from the list item fields, where zero means nobody holds a
        /// checkout. Any other value is compared as text with SharePointDriveData.ListUserId:
        /// lookup 17 and ListUserId "17" give CheckedOutByMe. A null ListUserId never matches, so
        /// any checkout then reports CheckedOut.
        /// </summary>
        public virtual async Task<CheckedOutResponse> CheckOutCanary(string remoteId)
        {
            // Get driveItem with listItem info, because driveItem doesn't contain checkout information #136537
            var checkOutUrl = DriveItemsUrl + "/" + remoteId + "?$expand=listItem($select=id;$expand=fields($select=CheckoutUserLookupId,_UIVersionString))&$select=id";
            var checkOutInfoResponse = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.MetaOperationValidationCanary, checkOutUrl);
            await ThrowIfHttpFailed(checkOutInfoResponse);
            var contentString = await checkOutInfoResponse.Content.ReadAsStringAsync();
            var driveItem = JsonConvert.DeserializeObject<DriveItem>(contentString);

            // if checkout person is empty means it's not checked out, just trigger checkout
            var checkOutUser = driveItem.ListItem.Fields.CheckoutUserLookupId;
            if (checkOutUser != 0)
            {
                // if checkout person is current request user, attempt to checkout again returns item not found error, ignore it and return success
                var userId = SharePointDriveData?.ListUserId;
                if (checkOutUser.ToString() == userId)
                {
                    Log?.Debug(CloudDriveContext, $"File {remoteId} has been already checked out by the current user");
                    return CheckedOutResponse.CheckedOutByMe;
                }

                Log?.Debug(CloudDriveContext, $"File is checked out by another user: {checkOutUser}");
                return CheckedOutResponse.CheckedOut;
            }

            return CheckedOutResponse.Available;
        }

        /// <summary>
        /// A 400 reply is accepted only when the canary shows the file is not checked out, and
        /// check-in then counts as done. Any other 400, including a checkout held by the current
        /// user or someone else, falls through to ThrowIfHttpFailed.
        /// </summary>
        public virtual async Task<ProviderResult<ProviderError>> CheckIn(string remoteId)
        {
            var url = DriveItemsUrl + "/" + remoteId + "/checkin";
            var response = await GetPrimaryHttpClient().PostAsync(HttpTelemetryCategory.MetaOperationCheckout, url);

            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // Can be 400 to because it was not checkout or not sure if checkout already
                var canaryResult = await CheckOutCanary(remoteId);
                if (canaryResult == CheckedOutResponse.Available)
                {
                    Log?.Debug(CloudDriveContext, $"Couldn't check in file {remoteId} because it's not checked out");
                    return new ProviderResult<ProviderError>(ProviderError.Success);
                }
            }

            await ThrowIfHttpFailed(response);
            return new ProviderResult<ProviderError>(ProviderError.Success);
        }

        /// <summary>
        /// Rejects a missing state or Graph token with Unauthorized. Bearer headers are set only
        /// when the state reports itself authenticated; otherwise they are cleared and a warning is
        /// logged. Each SharePoint realm gets its host's existing client or a new one, and the
        /// state is then stored and telemetry applied again so that new clients carry the drive
        /// identifiers.
        /// </summary>
        public virtual void SetAuthenticationState(ProviderAuthState authState)
        {
            if (authState == null || authState?.GraphToken == null)
            {
                throw new ProviderException(ProviderError.Unauthorized, (string)null);
            }

            GraphClient.DefaultRequestHeaders.Authorization = authState?.IsAuthenticated() == true ? new AuthenticationHeaderValue("Bearer", authState.GraphToken) : null;
            GraphClient.DefaultRequestHeaders.SetHeaderIfNotExist("User-Agent", authState?.UserAgentHeader);
            if (GraphClient.DefaultRequestHeaders.Authorization == null)
            {
                Log?.Warning(CloudDriveContext, $"There is no bearer token for MSGraph");
            }

            if (authState.SPOAuthentications != null)
            {
                lock (_sharePointClients)
                {
                    foreach (var spoAuth in authState.SPOAuthentications)
                    {
                        // A realm whose scheme is empty is combined with https, so only a realm
                        // that names its scheme gets anything else.
                        var spoUrlHelper = new SPOUrlHelper($"{(!string.IsNullOrEmpty(spoAuth.SPOBaseAuthScheme) ? spoAuth.SPOBaseAuthScheme : "https")}://{spoAuth.SPOBaseAuthRealm}");

                        // Reuses the client already stored under this host and port, so a token
                        // refresh updates headers in place rather than building a new client.
                        var client = _sharePointClients.GetValueOrDefault(spoUrlHelper.GetSafeHostAndPort()) ??
                                     new HttpClientWrapper(_httpClientFactory.CreateClient(GetType().FullName), _memoryCache, ShutdownCancellationTokenSource.Token, "application/json");

                        // Only a newly created client lacks a base address, so its base URL and
                        // unauthorized callback are set exactly once.
                        if (client.BaseAddress == null)
                        {
                            client.BaseAddress = new Uri(spoUrlHelper.GetBaseUrl());
                            ConnectHttpClientWrapper(client);
                        }

                        client.DefaultRequestHeaders.Authorization = authState?.IsAuthenticated() == true ? new AuthenticationHeaderValue("Bearer", spoAuth.SPOToken) : null;
                        client.DefaultRequestHeaders.SetHeaderIfNotExist("User-Agent", authState?.UserAgentHeader);
                        if (client.DefaultRequestHeaders.Authorization == null)
                        {
                            Log?.Warning(CloudDriveContext, $"There is no bearer token for SPO realm: {spoAuth.SPOBaseAuthRealm}");
                        }

                        // Note: replace the SharePoint client
                        _sharePointClients[spoUrlHelper.GetSafeHostAndPort()] = client;
                    }
                }
            }

            AuthenticationState = authState;

            ApplyTelemetryHeaders();
        }

        /// <summary>
        /// The path is inserted without escaping, so callers pass it already escaped, as
        /// ThrowIfConflict does with the target name.
        /// </summary>
        protected async Task<DriveItem> GetDriveItemForPath(string parentId, string path, string queryString)
        {
            var url = $"{DriveItemsUrl}/{parentId}:/{path}?{queryString}";
            var response = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.MetaOperation, url);
            await ThrowIfHttpFailed(response);
            return JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Puts the query string after '?', so callers pass OData options without a leading '?'.
        /// Non-success responses go through ThrowIfHttpFailed before the body is parsed.
        /// </summary>
        protected async Task<DriveItem> GetDriveItem(string remoteId, string queryString)
        {
            var url = $"{DriveItemsUrl}/{remoteId}?{queryString}";
            var response = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.MetaOperation, url);
            await ThrowIfHttpFailed(response);
            return JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
        }

        private async Task<DriveItem> GetConflictingDriveItem(string remoteId)
        {
            var url = DriveItemsUrl + "/" + remoteId +
                          "?$select=id,ctag,Name,Size,File,Folder,CreatedDateTime,LastModifiedDateTime,ParentReference";
            var response = await GetPrimaryHttpClient().GetAsync(HttpTelemetryCategory.MetaOperation, url);

            DriveItem driveItem;
            if (response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Gone)
            {
                driveItem = new DriveItem
                {
                    Id = remoteId,
                    ParentReference = new ParentReference
                    {
                        Path = DriveRootPath
                    },
                    Name = "?",
                    Deleted = new { }
                };
            }
            else
            {
                await ThrowIfHttpFailed(response);
                driveItem = JsonConvert.DeserializeObject<DriveItem>(await response.Content.ReadAsStringAsync());
            }

            return driveItem;
        }

        /// <summary>
        /// Strips DriveRootPath from the parent path and adds the name. Parent path
        /// "/drives/abc/root:/Docs" with name "a.txt" gives "/Docs/a.txt", which is appended to the
        /// context root URL with its trailing slash removed.
        /// </summary>
        public async Task<ProviderResult<Uri>> GetNodeUrl(string remoteId)
        {
            var driveItem = await GetDriveItem(remoteId, "$select=parentreference,name");
            var pathAndQuery = driveItem.ParentReference.Path.Replace(DriveRootPath, string.Empty) + "/" + driveItem.Name;
            return new ProviderResult<Uri>(new Uri(CloudDriveContext.RootUrl.TrimEnd('/') + pathAndQuery));
        }

        /// <summary>
        /// Builds the path and web URL of an item, or of a named child of it, together with its
        /// tag, checksum and checkout user ids. An item with a parent uses the parent's web URL
        /// plus its own name, and the drive root uses the context root URL. Anything else leaves
        /// path, URL, tag and checksum empty.
        /// </summary>
        public virtual async Task<ProviderResult<CoAuthNodeInfoResponse>> GetCoAuthNodeInfo(string remoteId, string childItemName = "")
        {
            var featureCoAuthNodeInfoEscaping = ConfigProvider?.GetConfig()?.FeatureCoAuthNodeInfoEscaping ?? false;
            var driveItem = await GetDriveItem(remoteId, "$expand=listitem($select=id;$expand=fields($select=CheckoutUserLookupId,EncodedAbsUrl))&$select=id,parentreference,name,ctag,file");

            var path = string.Empty;
            var url = string.Empty;
            var contentTag = string.Empty;
            var checkSum = string.Empty;
            if (driveItem.ParentReference.Path != null && driveItem.ParentReference.Id != null)
            {
                // This should never fail, because the parent reference id has been established and it exists in the drive tree
                // and requests in the internal error range don't indicate associated transient states
                var parentDriveItem = await GetDriveItem(driveItem.ParentReference.Id, "$select=weburl");

                // Same path rule as GetNodeUrl, giving for example "/Docs/a.txt".
                path = driveItem.ParentReference.Path.Replace(DriveRootPath, string.Empty) + "/" + driveItem.Name;
                // Escaping special characters in the driveItem.Name explicitly to match the format previously provided by the SharePoint Online
                // Spaces are kept unchanged intentionally to preserve the compatibility

                if (featureCoAuthNodeInfoEscaping)
                {
                    // With the escaping feature on, the list item's EncodedAbsUrl is used as it
                    // stands when present. Only when it is missing is the URL rebuilt from the
                    // parent's unescaped web URL with unsafe characters escaped.
                    var encodedAbsUrlValue = driveItem.ListItem?.Fields?.EncodedAbsUrl;
                    if (!string.IsNullOrEmpty(encodedAbsUrlValue))
                    {
                        url = encodedAbsUrlValue;
                    }
                    else
                    {
                        Log.Warning(CloudDriveContext,
                            $"The EncodedAbsUrl property could not be read from the DriveItem of {remoteId}. Using fallback implementation");
                        url = CoAuthHelpers.EscapeUnsafeCharacters(
                            Uri.UnescapeDataString(parentDriveItem.WebUrl) + "/" + driveItem.Name);
                    }
                }
                else
                {
                    // The fallback implementation escapes the whole string, not only the UTF-part of the url string
                    // changed as part of #82432
                    var escapedName = CoAuthHelpers.AdjustEscapedStringForCoauth(Uri.EscapeDataString(driveItem.Name));
                    url = CoAuthHelpers.AdjustEscapedStringForCoauth(parentDriveItem.WebUrl) + "/" + escapedName;
                }

                contentTag = driveItem.CTag;
                // The checksum comes from the file facet's QuickXorHash, so folders, which have no
                // file facet, pass null to the converter.
                checkSum = CheckSumGenerator.QuickXOrHashToHex(driveItem.File?.Hashes?.QuickXorHash);
            }
            else if (driveItem.Name == "root")
            {
                path = string.Empty;
                // The root item has no parent reference, so its URL is the configured root URL and
                // its path stays empty.
                url = CloudDriveContext.RootUrl.TrimEnd('/');
                contentTag = driveItem.CTag;
                checkSum = CheckSumGenerator.QuickXOrHashToHex(driveItem.File?.Hashes?.QuickXorHash);
            }

            // Now calculate the child path/url if we're calculating them and they are valid (not child root Url nor child sync root)
            if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(childItemName))
            {
                path = path + "/" + childItemName;
                if (featureCoAuthNodeInfoEscaping)
                {
                    url = url + "/" + CoAuthHelpers.EscapeUnsafeCharacters(childItemName);
                }
                else
                {
                    // The fallback implementation escapes the whole string, not only the UTF-part of the url string
                    // changed as part of #82432
                    var escapedName = CoAuthHelpers.AdjustEscapedStringForCoauth(Uri.EscapeDataString(childItemName));
                    url = url + "/" + escapedName;
                }
                contentTag = string.Empty;
                checkSum = string.Empty;
            }

            var result =
                new CoAuthNodeInfoResponse()
                {
                    Path = path,
                    ContentTag = contentTag,
                    Url = url,
                    CheckSum = checkSum,
                    Error = new ErrorResponse()
                    {
                        Error = ProviderError.Success,
                        RetryIntervalSecs = 0,
                    }
                };
            // Zero stands for no checkout user. The current user id is parsed with
            // Convert.ToInt32, which throws on non-numeric text, and becomes zero when ListUserId
            // is null.
            result.CheckoutUserId = driveItem.ListItem?.Fields?.CheckoutUserLookupId ?? default(int);
            result.CurrentUserId = SharePointDriveData?.ListUserId != null ? Convert.ToInt32(SharePointDriveData?.ListUserId) : default(int);
            return new ProviderResult<CoAuthNodeInfoResponse>(result);
        }

        /// <summary>
        /// The root has no parent id and gets the library's list-level EffectiveBasePermissions. A
        /// folder's drive id is decoded to its SharePoint unique id to query that folder's list
        /// item permissions. If that reply lacks permissions, the default EffectivePermissionValues
        /// is kept. SPOPermissionHelper turns the high and low values into allowed operations.
        /// </summary>
        public virtual async Task<ProviderResult<FolderPermissionsResponse>> GetFolderPermissions(string remoteId)
        {
            var getBasePermissionsForList = true;

            // The ParentReference is null for the root folder, and it's not null for children folders
            var driveItem = await GetDriveItem(remoteId, "$select=ParentReference");
            if (!string.IsNullOrEmpty(driveItem.ParentReference?.Id))
            {
                getBasePermissionsForList = false; // The Remote Id corresponds to a Folder, not the root
            }

            var permissions = new EffectivePermissionValues();
            HttpResponseMessage sharepointResponse = null;

            if (getBasePermissionsForList)
            {
                var sharepointRequestUri = $"{SharePointDriveData.SPOLibraryUrlHelper.GetSitePathFromDocumentLibraryUrl()}/_api/web/lists('{SharePointDriveData.ListId}')/EffectiveBasePermissions?$select=high,low";

                sharepointResponse =
                    await GetSharepointClient(SharePointDriveData.SPOLibraryUrlHelper.Url).GetAsync(
                        HttpTelemetryCategory.MetaOperationDirectory, sharepointRequestUri);

                await ThrowIfHttpFailed(sharepointResponse);

                permissions = JsonConvert.DeserializeObject<EffectivePermissionValues>(await sharepointResponse.Content.ReadAsStringAsync());
            }
            else
            {
                // Throws ProviderException if the remote id cannot be decoded, before any
                // SharePoint request is sent.
                var spId = ConvertRemoteIdToSharePointId(remoteId);
                var sharepointRequestUri = $"{SharePointDriveData.SPOLibraryUrlHelper.GetSitePathFromDocumentLibraryUrl()}/_api/web/lists('{SharePointDriveData.ListId}')/GetItemByUniqueId('{spId}')/folder?$expand=ListItemAllFields/EffectiveBasePermissions&$select=ListItemAllFields/EffectiveBasePermissions,high,low";

                sharepointResponse = await GetSharepointClient(SharePointDriveData.SPOLibraryUrlHelper.Url).GetAsync(HttpTelemetryCategory.MetaOperationDirectory, sharepointRequestUri);

                await ThrowIfHttpFailed(sharepointResponse);

                var effectivePermissionsFolder = JsonConvert.DeserializeObject<EffectivePermissionsFolder>(await sharepointResponse.Content.ReadAsStringAsync());

                if (effectivePermissionsFolder?.ListItemAllFields?.EffectiveBasePermissions != null)
                {
                    permissions = effectivePermissionsFolder.ListItemAllFields.EffectiveBasePermissions;
                }
            }

            var permissionHelper = new SPOPermissionHelper(permissions);

            return new ProviderResult<FolderPermissionsResponse>(new()
            {
                Permissions = permissionHelper.AllowedOperations(),
                Error = new ErrorResponse
                {
                    Error = ProviderError.Success,
                    RetryIntervalSecs = 0
                }
            });
        }

        /// <summary>
        /// Asks the site for the current user's id through the SharePoint client for the library
        /// host. An HttpRequestException is logged with its status and rethrown, and failed
        /// responses go through the mapping check with the authentication state.
        /// </summary>
        protected async Task<string> GetSharePointUserId(SPOUrlHelper spoUrlHelper)
        {
            var sharepointRequest = new HttpRequestMessage(HttpMethod.Get,
                $"{spoUrlHelper.GetSitePathFromDocumentLibraryUrl()}/_api/web/currentuser?$select=Id");

            HttpResponseMessage sharepointResponse;
            try
            {
                sharepointResponse = await GetSharepointClient(spoUrlHelper.Url).SendAsync(HttpTelemetryCategory.MetaOperationValidationCanary,
                    sharepointRequest, telemetryCategoryResourceId: SharePointDriveData?.SiteId);
            }
            catch (HttpRequestException requestException)
            {
                Log?.Debug(CloudDriveContext,
                    $"HttpRequestException sending user id request: {requestException.StatusCode}");
                throw;
            }

            await ThrowIfHttpFailedMapping(sharepointResponse);
            // A site locked read-only reports "ReadOnly=1" in this header, and the method then
            // returns null instead of an id, so callers must handle a null result.
            if (sharepointResponse.Headers.TryGetValues("X-SP-SERVERSTATE", out var serverStateHeader))
            {
                if (serverStateHeader.Any(x => x == "ReadOnly=1"))
                {
                    Log.Info(CloudDriveContext,
                        $"The site {sharepointRequest.RequestUri.AbsoluteUri} is set locked with a state of read only");
                    return null;
                }
            }

            var response = JsonConvert.DeserializeObject<SharePointCurrentUser>(
                await sharepointResponse.Content.ReadAsStringAsync());
            return response.Id;
        }

        /// <summary>
        /// Builds a new list on every call, so callers can add entries without affecting each
        /// other. It excludes paths matching _vti_, the /forms path, and files above a size ceiling
        /// in kilobytes.
        /// </summary>
        protected List<UploadExclusion> GetDefaultUploadExclusions()
        {
            // Note: this is here so that we can allow config settings that effect all SPO mappings
            return new List<UploadExclusion>()
            {
                new() { Type = "PathRegex", Value = "_vti_" },
                new() { Type = "FullPath", Value = "/forms" },
                new() { Type = "CeilingInKb", Value = "2097150926" }
            };
        }

        /// <summary>
        /// Returns the status code without checking it, so callers can only log the outcome;
        /// exceptions from the send still propagate.
        /// </summary>
        private async Task<HttpStatusCode> DeleteUploadSession(string uploadSessionUrl)
        {
            var request = new HttpRequestMessage(HttpMethod.Delete, uploadSessionUrl);
            var response = await GetPrimaryHttpClient().SendAsync(HttpTelemetryCategory.FileUpload, request);
            return response.StatusCode;
        }

        /// <summary>
        /// The If-Match header makes session creation fail when the remote content changed since
        /// expectedContentTag, and ThrowIfConflict then turns the 412 into a ConflictException
        /// carrying the latest node.
        /// </summary>
        private async Task<UploadSession> CreateUploadSession(string remoteId, string expectedContentTag)
        {
            var url = DriveItemsUrl + "/" + remoteId + "/createUploadSession";
            var request = new HttpRequestMessage(HttpMethod.Post, url);

            var requestBody = new UploadSessionRequest();
            request.Headers.IfMatch.Add(new EntityTagHeaderValue(expectedContentTag));
            var sessionResponse = await GetPrimaryHttpClient().SendAsJsonAsync(HttpTelemetryCategory.FileUpload,
                request, requestBody);

            await ThrowIfConflict(sessionResponse, remoteId);
            await ThrowIfHttpFailed(sessionResponse);
            return JsonConvert.DeserializeObject<UploadSession>(await sessionResponse.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Splits the name at the last '/' and parses the timestamp. "a/b/c.txt" gives "c.txt", and
        /// a path without '/' gives index -1, so the whole string is the name.
        /// </summary>
        private static (string itemName, DateTimeOffset dateTimeOffset) PrepareOperation(string path, string modifiedTime)
        {
            var separatorIndex = path.LastIndexOf('/');
            var modifiedDateTime = DateTimeHelpers.ParseTimestamp(modifiedTime);
            return (path.Substring(separatorIndex + 1), modifiedDateTime);
        }

        /// <summary>
        /// Uses the same last-slash rule as PrepareOperation without parsing a timestamp; "x/y.doc"
        /// gives "y.doc".
        /// </summary>
        private static string GetFileName(string path)
        {
            var separatorIndex = path.LastIndexOf('/');
            return path.Substring(separatorIndex + 1);
        }

        /// <summary>
        /// Name clashes are checked first: with a target parent and name, a 409 or 403 looks up
        /// what sits at that name. Without a clash, a remote id plus 412, 404 or 410 refetches the
        /// node by id. A found node throws ConflictException with the response. A failed lookup
        /// only logs a warning and returns, leaving the status to ThrowIfHttpFailed.
        /// </summary>
        protected async Task ThrowIfConflict(HttpResponseMessage response, string remoteId = "", string targetParentId = "",
            string targetName = "")
        {
            DriveItem driveNode = null;
            var conflictDetected = false;

            if (!string.IsNullOrEmpty(targetParentId) && !string.IsNullOrEmpty(targetName))
            {
                if (response.StatusCode == HttpStatusCode.Conflict || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    // Exchange support suggests that a name clash will result in 403 (doc DIS doesn't explicitly mention 403)
                    // SPO suggests name clash will result in a Conflict error (doc DIS mentions this), but seems to also be sometimes 403 result
                    // See https://learn.microsoft.com/en-us/graph/api/resources/onedrive?view=graph-rest-1.0
                    conflictDetected = true;
                    Log?.Debug(CloudDriveContext, $"Potential name clash ({response.StatusCode}) is detected therefore requesting conflicting node by path: parentId='{targetParentId}', name='{targetName}'");
                    driveNode = await GetDriveItemForPath(targetParentId, Uri.EscapeDataString(targetName),
                        "$select=id,ctag,Name,Size,File,Folder,CreatedDateTime,LastModifiedDateTime," +
                        "ParentReference").ContinueWith(t => t.IsCompletedSuccessfully ? t.Result : null, TaskScheduler.Default);
                    // When the clashing item is the node being moved, the clash is ignored and the
                    // method returns without the by-id check.
                    if (!string.IsNullOrEmpty(remoteId) && driveNode is { Id: var id } && id == remoteId)
                    {
                        Log?.Debug(CloudDriveContext, $"Name clash can't be to node itself, ignore detected node for: id='{remoteId}', parentId='{targetParentId}', name='{targetName}'");
                        return;
                    }
                }
            }

            // Skipped after a name clash, so one response never triggers both lookups.
            if (!conflictDetected && !string.IsNullOrEmpty(remoteId))
            {
                if (response.StatusCode == HttpStatusCode.PreconditionFailed ||
                    response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Gone)
                {
                    conflictDetected = true;
                    Log?.Debug(CloudDriveContext, $"State conflict ({response.StatusCode}) is detected therefore requesting latest node state by id: id='{remoteId}'");
                    driveNode = await GetConflictingDriveItem(remoteId)
                        .ContinueWith(t => t.IsCompletedSuccessfully ? t.Result : null, TaskScheduler.Default);
                }
            }

            // Ignore non-conflict related responses
            if (!conflictDetected) return;

            if (driveNode == null)
            {
                Log?.Warning(CloudDriveContext, $"Unable to identify conflicting DriveItem for: id='{remoteId}', parentId='{targetParentId}', name='{targetName}'");
            }
            else
            {
                var node = driveNode.ToNode(DriveRootPath);
                Log?.Debug(CloudDriveContext, "Conflicting node is detected: id={0}, parentId={1}, path={2}, ctag={3}, deleted={4}", nameof(ThrowIfConflict), node.Id, node.ParentId, node.Path, node.ContentTag, node.Deleted);
                throw new ConflictException(response, node);
            }
        }

        protected async Task ThrowIfStateConflict(string remoteId, Func<DriveItem, bool> isConflicting)
        {
            var driveNode = await GetConflictingDriveItem(remoteId);

            if (isConflicting(driveNode))
            {
                var node = driveNode.ToNode(DriveRootPath);
                Log?.Debug(CloudDriveContext, "Conflicting node is detected: id={0}, parentId={1}, path={2}, ctag={3}, deleted={4}", nameof(ThrowIfStateConflict), node.Id, node.ParentId, node.Path, node.ContentTag, node.Deleted);
                throw new ConflictException(ProviderError.Conflict, node);
            }
        }

        /// <summary>
        /// Lets subclasses stop between steps once BeginShutdown has cancelled the shared token.
        /// </summary>
        protected void ThrowIfShutdownRequested()
        {
            if (ShutdownCancellationTokenSource.IsCancellationRequested)
            {
                throw new ProviderException(ProviderError.ShutdownRequested, (string)null);
            }
        }

        /// <summary>
        /// Registered on the Graph client in the constructor and on each new SharePoint client. The
        /// callback reads MappingIsFinished each time it runs, so clients registered before mapping
        /// finished change behavior afterwards.
        /// </summary>
        private void ConnectHttpClientWrapper(HttpClientWrapper clientWrapper)
        {
            clientWrapper.DefaultCallbacks.OnUnauthorized = () =>
            {
                // During the mapping stage we should allow the request to propagate back to the engine
                // so the engine can intervene and request authentications or other various interactive
                // measures because the user is here and they can respond.
                if (!MappingIsFinished) throw new ProviderException(ProviderError.Unauthorized, (string)null);

                // After an endpoint is mapped however there are other responsibilities that should be 
                // managed by the endpoint itself, and should not propagate back to the engine.
                // The engine isnt sitting around waiting for these errors. This effectively just
                // allows the event subscriber to notify itself.
                OnUnauthorized?.Invoke(this, new EventArgs());
            };
        }

        /// <summary>
        /// The patch reply is discarded without a status check, and exceptions are logged at info
        /// level, so the calling operation continues either way.
        /// </summary>
        private async Task UpdateTimestamp(string remoteId, FileSystemInfoRequest fileSystemInfoRequestBody)
        {
            Log?.Debug(CloudDriveContext, $"Setting the modified data time for the uploaded file for {remoteId}");

            // Should fail gracefully and continue
            try
            {
                var driveItemUrl = DriveItemsUrl + "/" + remoteId;

                _ = await GetPrimaryHttpClient().PatchAsJsonAsync(HttpTelemetryCategory.MetaOperationCheckout,
                    driveItemUrl, fileSystemInfoRequestBody);
            }
            catch (Exception e)
            {
                Log?.Info(CloudDriveContext, $"Unable to apply the filesystem facet for upload {remoteId} with exception {e.Message}");
            }
        }

        /// <summary>
        /// Asks the SharePoint versions endpoint for the newest version whose size equals totalSize
        /// and returns its VersionLabel for use in the Graph versions URL. A size of 2048 becomes
        /// the filter "size eq 2048", ordered by ID descending with one result. No match, or an
        /// empty label, throws DownloadNoPreviousVersionException.
        /// </summary>
        private async Task<string> GetPreviousVersion(string remoteId, long totalSize)
        {
            var sid = ConvertRemoteIdToSharePointId(remoteId);
            // The host and list id come from CloudDriveProperties, so the SharePoint client for
            // that host must already exist.
            var request = new HttpRequestMessage(HttpMethod.Get, $"{CloudDriveProperties.SPORootAPIHost}/_api/web/lists('{CloudDriveProperties.SPOListId}')/GetItemByUniqueId('{sid}')/file/versions?$filter=size%20eq%20{totalSize}&$orderby=ID%20desc&$top=1&$select=VersionLabel");
            var spoUrlHelper = new SPOUrlHelper(CloudDriveProperties.SPORootAPIHost);

            var sharepointResponse = await GetSharepointClient(spoUrlHelper.Url).SendAsync(HttpTelemetryCategory.FileDownload, request);

            await ThrowIfHttpFailed(sharepointResponse);

            var contents = await sharepointResponse.Content.ReadAsStringAsync();
            var fileVersionsResponse = JsonConvert.DeserializeObject<SharePointFileVersionResponse>(contents);

            if (fileVersionsResponse?.value is not { Count: > 0 })
            {
                Log?.Debug(CloudDriveContext, "There are no previous versions available");
                throw new DownloadNoPreviousVersionException();
            }

            // $top=1 should return one entry; more is only logged, and the first is still used.
            if (fileVersionsResponse.value.Count > 1)
            {
                Log?.Debug(CloudDriveContext, "There are {0} versions and we are expecting only 1", "GetPreviousVersion", fileVersionsResponse.value.Count);
            }

            if (string.IsNullOrEmpty(fileVersionsResponse.value.First().VersionLabel))
            {
                Log?.Warning(CloudDriveContext, "No the exact version could not be found for item {0} with size of {1}", "GetPreviousVersion", sid, totalSize);
                throw new DownloadNoPreviousVersionException();
            }

            return fileVersionsResponse.value.First().VersionLabel;
        }

        /// <summary>
        /// Wraps any decode failure in a ProviderException that keeps the inner cause and names the
        /// remote id.
        /// </summary>
        protected Guid ConvertRemoteIdToSharePointId(string remoteId)
        {
            try
            {
                return DriveRemoteIdConversion.DecodeDriveItemId(remoteId);
            }
            catch (Exception e)
            {
                throw new ProviderException(e.InnerException ?? e, "Failed to decode remote id " + remoteId);
            }
        }

        /// <summary>
        /// Encodes a SharePoint document id into a drive item id scoped by site and web, wrapping
        /// failures the same way as decoding.
        /// </summary>
        protected string ConvertSharePointIdToRemoteId(string siteId, string webId, string docId)
        {
            try
            {
                var driveRemoteIdConversion = new DriveRemoteIdConversion(siteId, webId);
                return driveRemoteIdConversion.EncodeDriveItemId(docId);
            }
            catch (Exception e)
            {
                throw new ProviderException(e.InnerException ?? e, $"Failed to encode remote id for {siteId} / {webId} / {docId}");
            }
        }

        /// <summary>
        /// Empty or null text gives a default instance. JSON "null" deserializes to null and is
        /// also replaced by a default. Malformed JSON is logged with the raw text and thrown as
        /// InvalidMappingProperties.
        /// </summary>
        protected TProperties LoadMappingProperties(string properties)
        {
            TProperties propertiesObject = new();
            try
            {
                if (!string.IsNullOrEmpty(properties))
                {
                    propertiesObject = JsonConvert.DeserializeObject<TProperties>(properties);
                }
            }
            catch (Exception ex)
            {
                Log?.Error(CloudDriveContext, "Error during mapping properties parsing '{0}': {1}", "LoadMappingProperties", properties, ex.Message);
                throw new ProviderException(ProviderError.InvalidMappingProperties, "Invalid mapping properties");
            }


            return propertiesObject == null ? new() : propertiesObject;
        }

        /// <summary>
        /// Passes RunCanary to the shared helper unless checkCanary is false. Status codes in
        /// ignoredStatusCodes are forwarded for the helper to skip.
        /// </summary>
        protected async Task ThrowIfHttpFailed(HttpResponseMessage response, List<HttpStatusCode> ignoredStatusCodes = null, bool checkCanary = true)
        {
            if (checkCanary)
            {
                await CommonProviderExceptionHelper.ThrowIfHttpFailed(response, ignoredStatusCodes, RunCanary);
            }
            else
            {
                await CommonProviderExceptionHelper.ThrowIfHttpFailed(response, ignoredStatusCodes);
            }
        }

        public abstract Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties);

        public abstract Task<ProviderResult<ProviderError>> RunCanary();

        /// <summary>
        /// Used while mapping; it gives the helper the current authentication state instead of the
        /// canary.
        /// </summary>
        protected async Task ThrowIfHttpFailedMapping(HttpResponseMessage response)
        {
            await CommonProviderExceptionHelper.ThrowIfHttpFailedMapping(response, this.AuthenticationState);
        }

        /// <summary>
        /// Null counts as not transient. The listed errors are permanent, and every other value,
        /// including Success and Unauthorized, counts as transient.
        /// </summary>
        protected static bool IsTransientError(ProviderError? providerError)
        {
            if (!providerError.HasValue)
            {
                return false;
            }

            if (providerError.HasValue)
            {
                var providerErrorValue = providerError.GetValueOrDefault();
                switch (providerErrorValue)
                {
                    case ProviderError.GeneralError:
                    case ProviderError.CreateUnexpectedTypeError:
                    case ProviderError.HttpError:
                    case ProviderError.TestDriveMappingPropertiesInvalid:
                    case ProviderError.SharePointClientNotFound:
                    case ProviderError.InvalidMappingProperties:
                    case ProviderError.UnexpectedlyLargeSize:
                    case ProviderError.ShutdownRequested:
                        return false;
                    default:
                        return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Session URLs are stored in the config provider's cache under one fixed category, keyed
        /// by remote id and scoped by CloudDriveContext. This lets a deferred CommitUpload find the
        /// session that Upload created.
        /// </summary>
        private void StoreCachedUploadSessionUrl(string remoteId, string uploadUrl)
        {
            this.ConfigProvider.SetCacheValue(this.CloudDriveContext, "Microsoft365CacheStorageUploadSessionUrl", remoteId, uploadUrl);
        }

        /// <summary>
        /// Returns whatever is stored for the remote id; Upload and CommitUpload both treat a null
        /// or empty value as no session.
        /// </summary>
        private string RetrieveCachedUploadSessionUrl(string remoteId)
        {
            return this.ConfigProvider.GetCacheValue(this.CloudDriveContext, "Microsoft365CacheStorageUploadSessionUrl", remoteId);
        }

        /// <summary>
        /// Called only after a commit reply carries a tag, so a failed commit keeps the URL
        /// available for another try.
        /// </summary>
        private void DeleteCachedUploadSessionUrl(string remoteId)
        {
            this.ConfigProvider.DeleteCacheValue(this.CloudDriveContext, "Microsoft365CacheStorageUploadSessionUrl", remoteId);
        }
    }
}
