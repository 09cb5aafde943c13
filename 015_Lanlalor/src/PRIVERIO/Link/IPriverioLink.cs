/*
 * Declares the calls the UI side makes toward the Priverio process. These cover lifecycle
 * (callbacks, start, stop, stopped state), requests for sessions, authentication, drives, logging,
 * stored data, pause and resume, system state, file items and resource subscriptions. Most calls
 * return a Task. The log-level and log calls are synchronous. PriverioLinkGrpc implements it over
 * gRPC and forwards the actions given to SetCallbacks to its listener.
 */
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Link
{
    // Infra interface managing the Priverio client.
    public interface IPriverioLink
    {
        void SetCallbacks(PriverioLinkActions actions);
        System.Threading.Tasks.Task Start(string address);
        System.Threading.Tasks.Task Stop();
        /// <summary>
        /// In PriverioLinkGrpc this is true before Start and after Stop, because both states leave
        /// the client null.
        /// </summary>
        bool IsStopped();

        System.Threading.Tasks.Task OnStartProviderSession(StartProviderSessionRequest request);
        System.Threading.Tasks.Task OnEndProviderSession(EndProviderSessionRequest request);

        System.Threading.Tasks.Task OnAuthenticate(AuthenticateRequest request);

        System.Threading.Tasks.Task OnMapDrives(MapDrivesRequest request);
        System.Threading.Tasks.Task OnUnmapDrives(UnmapDrivesRequest request);

        LogLevel OnGetLogLevel();
        /// <summary>
        /// The implementation sends expiryTime converted to UTC and keeps the level locally even
        /// when no client exists.
        /// </summary>
        void OnSetLogLevel(LogLevel level, System.DateTime expiryTime);
        void OnResetLogLevel();
        void OnLog(LogLevel level, string text);
        void OnDeleteLogFiles();

        System.Threading.Tasks.Task OnStoreData(DataStore store, string name, string value);
        System.Threading.Tasks.Task<string> OnRetrieveData(DataStore store, string name);

        System.Threading.Tasks.Task OnPause(PauseRequest request);
        System.Threading.Tasks.Task OnResume();
        System.Threading.Tasks.Task OnUserQuit();

        // System events
        System.Threading.Tasks.Task OnSystemState(SystemState systemState);

        System.Threading.Tasks.Task OnRetryFileUpload(RetryUploadRequest path);
        /// <summary>
        /// The two OnDeleteItem overloads differ only by request type, local item or remote item.
        /// </summary>
        System.Threading.Tasks.Task<FileSystemReply.Types.ErrorCode> OnMoveItem(MoveItemRequest request);
        System.Threading.Tasks.Task<FileSystemReply.Types.ErrorCode> OnDeleteItem(DeleteItemRequest request);
        System.Threading.Tasks.Task<FileSystemReply.Types.ErrorCode> OnDeleteItem(DeleteRemoteItemRequest request);

        /// <summary>
        /// On failure the implementation returns a response with State set to Error instead of
        /// throwing.
        /// </summary>
        System.Threading.Tasks.Task<SubscribeResourceResponse> OnSubscribeResource(SubscribeResourceRequest request);
        System.Threading.Tasks.Task<UnsubscribeResourceResponse> OnUnsubscribeResource(UnsubscribeResourceRequest request);
        System.Threading.Tasks.Task OnRequestDelta(RequestDeltaRequest request);
        System.Threading.Tasks.Task OnSetDeltaPeriodOverride(SetDeltaPeriodOverrideRequest request);
    }
}
