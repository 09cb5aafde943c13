/*
 * Declares the application-level provider that serves many drives. Each drive operation takes the
 * CloudDriveContext it targets, while IEndpoint is bound to one context. The provider adds a
 * session lifecycle, drive mapping and release, authentication, and global online, authentication
 * and network signals. It raises status and progress events. Its delegate properties let the host
 * report errors and their resolution, gate upload commits and read local files.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface IProvider
    {
        string ApplicationId { get; }

        event EventHandler<ProviderStatusEventArgs> OnStatusChange;
        event EventHandler<ProviderProgressEventArgs> OnProviderProgress;

        /// <summary>
        /// These delegates let the host report errors and clear them once they are resolved.
        /// </summary>
        ReportErrorDelegate ReportErrorDelegate { get; set; }
        ReportErrorResolvedDelegate ReportErrorResolvedDelegate { get; set; }
        CanUploadCommitDelegate CanUploadCommitDelegate { get; set; }
        ReadFileDelegate ReadLocalFileDelegate { get; set; }

        /// <summary>
        /// Unlike IEndpoint.Initialize, this takes only the application id, with no bandwidth
        /// limiters.
        /// </summary>
        void Initialize(string applicationId);
        /// <summary>
        /// Upload switches exist here, but no download switches are declared.
        /// </summary>
        void DisableUploads();
        void EnableUploads();
        /// <summary>
        /// Shutdown and its cancellation token are per context, so one drive can stop while others
        /// continue.
        /// </summary>
        void BeginShutdown(CloudDriveContext cloudDriveContext);
        CancellationToken GetShutdownCancellationToken(CloudDriveContext cloudDriveContext);
        /// <summary>
        /// The session starts under a ProviderPolicy and is ended by EndSession.
        /// </summary>
        Task<ProviderResult<ProviderError>> StartSession(ProviderPolicy policy);
        Task<ProviderResult<ProviderError>> EndSession();
        /// <summary>
        /// MapCloudDrive takes a CloudDriveMapping and returns a MapCloudDriveResponse.
        /// ReleaseCloudDriveContext lets go of a mapped context.
        /// </summary>
        Task<ProviderResult<MapCloudDriveResponse>> MapCloudDrive(CloudDriveMapping mapping);
        Task<ProviderResult<ProviderError>> ReleaseCloudDriveContext(CloudDriveContext cloudDriveContext);
        Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(CloudDriveContext cloudDriveContext, string remoteLink);
        Task<ProviderResult<DeltaResponse>> RequestDelta(CloudDriveContext cloudDriveContext, string syncRootId, string deltaToken);
        Task<ProviderResult<DeltaResponse>> RequestSmartInitDelta(CloudDriveContext cloudDriveContext, string syncRootId);
        /// <summary>
        /// expectedSize comes before fileName here, which is the reverse of IEndpoint.RemoteRead;
        /// callers that forward arguments must reorder them.
        /// </summary>
        Task<ProviderResult<RemoteReadResponse>> RemoteRead(CloudDriveContext cloudDriveContext, ProviderProperties properties, string id, string expectedContentTag, long expectedSize, string fileName);
        Task<ProviderResult<ProviderError>> Download(CloudDriveContext cloudDriveContext, string id, string fileName);
        Task<ProviderResult<NodeUpdate>> Create(CloudDriveContext cloudDriveContext, NodeType nodeType, string parentRemoteId, string path, string createdTime);
        /// <summary>
        /// Move and Delete take a NodeType here, which their IEndpoint counterparts do not.
        /// </summary>
        Task<ProviderResult<NodeUpdate>> Move(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath, string modifiedTime, bool overwrite);
        Task<ProviderResult<NodeUpdate>> Delete(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string expectedContentTag);
        Task<ProviderResult<NodeUpdate>> Upload(CloudDriveContext cloudDriveContext, string remoteId, string localId, long size, string expectedContentTag, string modifiedTime);
        Task<ProviderResult<NodeUpdate>> CommitUpload(CloudDriveContext cloudDriveContext, string remoteId, long size, string modifiedTime);
        Task<ProviderResult<NodeUpdate>> Truncate(CloudDriveContext cloudDriveContext, string remoteId, string expectedContentTag, string modifiedTime);
        /// <summary>
        /// Authenticate takes AuthenticationData and no drive context.
        /// </summary>
        Task<ProviderResult<ProviderError>> Authenticate(AuthenticationData authentication);
        /// <summary>
        /// FileOpenedForWrite takes a remote id and a local path. It has no IEndpoint method of the
        /// same name.
        /// </summary>
        Task<ProviderResult<ProviderError>> FileOpenedForWrite(CloudDriveContext cloudDriveContext, string remoteId, string localPath);
        Task<ProviderResult<List<Node>>> FindFiles(CloudDriveContext cloudDriveContext, string parentId, string fileName);
        Task<ProviderResult<Node>> FindNodeItem(CloudDriveContext cloudDriveContext, string remoteId);
        Task<ProviderResult<CoAuthNodeInfoResponse>> GetCoAuthNodeInfo(CloudDriveContext cloudDriveContext, string remoteId, string childItemName = "");
        Task<ProviderResult<FolderPermissionsResponse>> GetFolderPermissions(CloudDriveContext cloudDriveContext, string remoteId);
        Task<ProviderResult<SubscribeResponse>> SubscribeResource(CloudDriveContext cloudDriveContext, string webHookUrl, int durationSeconds, string clientData);
        Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(CloudDriveContext cloudDriveContext, string subscriptionId);

        /// <summary>
        /// These three calls push connectivity and authentication state into the provider without a
        /// drive context.
        /// </summary>
        void IndicateGlobalOnline(bool online);
        void IndicateAuthenticationFailure();
        void IndicateNetworkError();

        /// <summary>
        /// ClearCache takes no context.
        /// </summary>
        Task ClearCache();
    }
}
