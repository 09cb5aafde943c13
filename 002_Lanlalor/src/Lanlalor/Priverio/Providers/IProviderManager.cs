/*
 * Declares the contract of a provider manager that is wired up through handler delegate properties
 * and then driven through request methods. Most request methods return void, so their outcomes can
 * only be observed through the handler properties, whose delegate types pair a result with an
 * ErrorResponse. Download, FileOpenedForWrite, GetCoAuthNodeInfo, GetFolderPermissions and the two
 * subscription calls are the exceptions: they return their response object directly.
 */
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Models;


namespace Lanlalor.Priverio.Providers
{
    public interface IProviderManager
    {
        // ---- SECTION: Handlers ------------------------

        DeltaDelegate DeltaDelegate                     { get; set; }
        ReadFileDelegate ReadLocalFileDelegate          { get; set; }
        RemoteReadFileDelegate RemoteReadFileDelegate   { get; set; }
        /// <summary>
        /// The long operationId this handler receives has the same type as the operationId that
        /// Create, Move, Delete, Upload and UnblockUpload take, so an update can be matched against
        /// the id given to the request.
        /// </summary>
        RemoteUpdateDelegate RemoteUpdateDelegate       { get; set; }
        RemoteProgressDelegate RemoteProgressDelegate   { get; set; }

        LogDelegate LogDelegate                         { get; set; }
        IsHttpTraceAllowedDelegate IsHttpTraceAllowedDelegate { get; set; }
        HttpTraceDelegate HttpTraceDelegate             { get; set; }
        GetConfigDelegate ConfigDelegate                { get; set; }   
        GetSettingsValueDelegate GetSettingsDelegate    { get; set; }
        SetSettingsValueDelegate SetSettingsDelegate    { get; set; }
        GetCacheValueDelegate GetCacheValueDelegate     { get; set; }
        SetCacheValueDelegate SetCacheValueDelegate     { get; set; }
        DeleteCacheValueDelegate DeleteCacheValueDelegate { get; set; }
        ReportErrorDelegate ReportErrorDelegate         { get; set; }
        ReportErrorResolvedDelegate ReportErrorResolvedDelegate { get; set; }

        /// <summary>
        /// ProviderStartSessionDelegate takes a ProviderPolicy and an ErrorResponse, the same
        /// policy type that StartProviderSession accepts.
        /// </summary>
        ProviderStartSessionDelegate ProviderStartSessionDelegate   { get; set; }
        /// <summary>
        /// MapCloudDrive and MapRemoteLink return void; these two handlers take the mapping, or the
        /// context plus link, along with a MapCloudDriveResponse and an ErrorResponse.
        /// </summary>
        MappedCloudDriveDelegate MappedCloudDriveDelegate           { get; set; }
        MappedRemoteLinkDelegate MappedRemoteLinkDelegate           { get; set; }
        GlobalStatusDelegate GlobalStatusDelegate                   { get; set; }
        ProviderStatusDelegate ProviderStatusDelegate               { get; set; }

        GetCheckedOutFilesDelegate GetCheckedOutFilesDelegate   { get; set; }
        FileCheckedOutDelegate FileCheckedOutDelegate           { get; set; }
        CanCheckInFileDelegate CanCheckInFileDelegate           { get; set; }
        FileCheckedInDelegate FileCheckedInDelegate             { get; set; }

        /// <summary>
        /// FindFiles and FindNodeItem return void; their handlers receive the same arguments back,
        /// together with the found children or node and an ErrorResponse.
        /// </summary>
        FindFilesDelegate FindFilesDelegate                     { get; set; }
        FindNodeItemDelegate FindNodeItemDelegate               { get; set; }

        /// <summary>
        /// Read once by Initialize; set it before calling Initialize.
        /// </summary>
        HttpTelemetryEventDelegate HttpTelemetryEventDelegate   { get; set; }



        // ---- SECTION: Functions ------------------------

        void Initialize();
        void ThrowProviderException(ProviderError error);

        void BeginShutdown(CloudDriveContext cloudDriveContext);
        /// <summary>
        /// BlockUploads and UnblockUploads act on a whole cloud drive context, unlike
        /// UnblockUpload, which names one remoteId and an operationId.
        /// </summary>
        void BlockUploads(CloudDriveContext cloudDriveContext);
        void UnblockUploads(CloudDriveContext cloudDriveContext);

        void StartProviderSession(ProviderPolicy sessionPolicy);
        void EndProviderSession(ProviderPolicy sessionPolicy);

        void Authenticate(string applicationId, AuthenticationData authentication);
        void MapCloudDrive(CloudDriveMapping mapping);
        void MapRemoteLink(CloudDriveContext cloudDriveContext, string remoteLink);
        void ReleaseCloudDriveContext(CloudDriveContext cloudDriveContext);
        void SetNetworkAvailable(bool networkAvailable);

        void Pause(PeriodData period);
        void Resume();

        /// <summary>
        /// The deltaToken and setupDelta flag are passed here, while RequestSmartInitDelta takes
        /// neither.
        /// </summary>
        void RequestDelta(CloudDriveContext cloudDriveContext, string syncRootId, string deltaToken, bool setupDelta);
        void RequestSmartInitDelta(CloudDriveContext cloudDriveContext, string syncRootId);
        /// <summary>
        /// Create, Move, Delete and Upload each take an operationId supplied by the caller and
        /// return nothing, and RemoteUpdateDelegate carries an operationId of the same type.
        /// </summary>
        void Create(CloudDriveContext cloudDriveContext, NodeType nodeType, string parentRemoteId, string path, string createdTime, long operationId);
        void Move(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath, string modifiedTime, bool overwrite, long operationId);
        void Delete(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string expectedContentTag, long operationId);
        void Upload(CloudDriveContext cloudDriveContext, string remoteId, string localId, long size, string expectedContentTag, string modifiedTime, long operationId);
        void UnblockUpload(CloudDriveContext cloudDriveContext, string remoteId, string modifiedTime, long operationId);

        ErrorResponse FileOpenedForWrite(CloudDriveContext cloudDriveContext, string remoteId, string localPath);
        void RemoteRead(CloudDriveContext cloudDriveContext, ProviderProperties properties, string id, string expectedContentTag, long expectedSize, string fileName);
        /// <summary>
        /// Download and GetCoAuthNodeInfo take a timeout in milliseconds and answer with a response
        /// object, whereas RemoteRead returns void.
        /// </summary>
        ErrorResponse Download(CloudDriveContext cloudDriveContext, string id, string fileName, int timeoutMillisecs);

        void FindFiles(CloudDriveContext cloudDriveContext, string parentId, string fileName);
        void FindNodeItem(CloudDriveContext cloudDriveContext, string remoteId);

        CoAuthNodeInfoResponse GetCoAuthNodeInfo(CloudDriveContext cloudDriveContext, string remoteId, string childItemName, int timeoutMillisecs);

        FolderPermissionsResponse GetFolderPermissions(CloudDriveContext cloudDriveContext, string remoteId);

        /// <summary>
        /// SubscribeResource takes a webhook URL, a duration in seconds and clientData, and
        /// UnsubscribeResource takes the subscriptionId.
        /// </summary>
        SubscribeResponse SubscribeResource(CloudDriveContext cloudDriveContext, string webHookUrl, int durationSeconds, string clientData);
        UnsubscribeResponse UnsubscribeResource(CloudDriveContext cloudDriveContext, string subscriptionId);

        void ClearCache();
    }
}
