/*
 * Declares the per-drive remote connection that performs cloud operations for one
 * CloudDriveContext. It covers mapping, delta and smart-init listing, reads and downloads, node
 * create, move, delete, upload, commit and truncate, lookups, check-out, co-authoring info,
 * webhook subscriptions and permissions. Most calls return ProviderResult wrappers. Upload and
 * download switches, shutdown, and authentication state are set through separate methods. Progress
 * and unauthorized events report back to the owner.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Streams;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface IEndpoint
    {
        CloudDriveContext CloudDriveContext { get; }

        event EventHandler<ProviderProgressEventArgs> OnProviderProgress;
        event EventHandler OnUnauthorized;

        /// <summary>
        /// Callers provide CanUploadCommitDelegate and ReadLocalFileDelegate as hooks.
        /// </summary>
        CanUploadCommitDelegate CanUploadCommitDelegate { get; set; }
        ReadFileDelegate ReadLocalFileDelegate { get; set; }

        /// <summary>
        /// Both bandwidth limiters are optional and default to null.
        /// </summary>
        void Initialize(string applicationId, StreamBandwidthLimiter uploadBandwidthLimiter = null, StreamBandwidthLimiter downloadBandwidthLimiter = null);
        void SetPrimaryClientBaseUrl(string url);
        void SetMappingId(string id);
        void SetMappingAsFinished();
        /// <summary>
        /// BeginShutdown pairs with GetShutdownCancellationToken, which returns a token that
        /// in-flight work can observe.
        /// </summary>
        void BeginShutdown();
        void DisableUploads();
        void EnableUploads();
        void DisableDownloads();
        void EnableDownloads();
        CancellationToken GetShutdownCancellationToken();
        Task<ProviderResult<EndPointMappingResult>> MapCloudDrive(string properties);
        Task<ProviderResult<ProviderError>> RunCanary();
        Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(string remoteLink);
        /// <summary>
        /// A delta takes the sync root and a token. The smart-init variant takes only the sync
        /// root.
        /// </summary>
        Task<ProviderResult<DeltaResponse>> RequestDelta(string syncRootId, string deltaToken);
        Task<ProviderResult<DeltaResponse>> RequestSmartInitDelta(string syncRootId);
        /// <summary>
        /// In this signature fileName comes before totalSize; IProvider.RemoteRead takes the size
        /// before the file name.
        /// </summary>
        Task<ProviderResult<RemoteReadResponse>> RemoteRead(ProviderProperties properties, string id, string expectedContentTag, string fileName, long totalSize);
        Task<ProviderResult<ProviderError>> Download(string id, string fileName);
        Task<ProviderResult<NodeUpdate>> Create(NodeType nodeType, string parentRemoteId, string path, string createdTime);
        /// <summary>
        /// Move takes both target and origin parent ids and paths, plus an overwrite flag.
        /// </summary>
        Task<ProviderResult<NodeUpdate>> Move(string remoteId, string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath, string modifiedTime, bool overwrite);
        /// <summary>
        /// Delete, Upload and Truncate take an expected content tag.
        /// </summary>
        Task<ProviderResult<NodeUpdate>> Delete(string remoteId, string expectedContentTag);
        Task<ProviderResult<NodeUpdate>> Upload(string remoteId, string localId, long size, string expectedContentTag, string modifiedTime);
        /// <summary>
        /// CommitUpload is a separate call from Upload and takes the same remote id, size and
        /// modified time.
        /// </summary>
        Task<ProviderResult<NodeUpdate>> CommitUpload(string remoteId, long size, string modifiedTime);
        Task<ProviderResult<NodeUpdate>> Truncate(string remoteId, string expectedContentTag, string modifiedTime);
        Task<ProviderResult<List<Node>>> FindFiles(string parentId, string fileName);
        Task<ProviderResult<Node>> FindNodeItem(string remoteId);
        Task<ProviderResult<ProviderError>> CheckOut(string remoteId);
        /// <summary>
        /// CheckOutCanary is the only operation here that returns its response directly instead of
        /// a ProviderResult wrapper.
        /// </summary>
        Task<CheckedOutResponse> CheckOutCanary(string remoteId);
        Task<ProviderResult<ProviderError>> CheckIn(string remoteId);
        void SetAuthenticationState(ProviderAuthState authState);
        Task<ProviderResult<Uri>> GetNodeUrl(string remoteId);
        /// <summary>
        /// By default, childItemName is an empty string.
        /// </summary>
        Task<ProviderResult<CoAuthNodeInfoResponse>> GetCoAuthNodeInfo(string remoteId, string childItemName = "");
        /// <summary>
        /// durationSeconds sets how long the webhook subscription is requested for.
        /// </summary>
        Task<ProviderResult<SubscribeResponse>> SubscribeResource(string webHookUrl, int durationSeconds, string clientData);
        Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(string subscriptionId);
        Task<ProviderResult<FolderPermissionsResponse>> GetFolderPermissions(string remoteId);
        /// <summary>
        /// ClearCache is the only member here that returns a plain Task.
        /// </summary>
        Task ClearCache();
    }
}
