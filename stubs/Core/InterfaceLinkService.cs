// Stand-in for the core's InterfaceLink gRPC service (015's interface_link_service.proto), the server
// side of 015's PriverioLinkGrpc: provider commands go to ProviderHost (002's ProviderManager); log
// level, log, stored data, system state and quit are answered here.
using Grpc.Core;
using Lanlalor.Priverio.Ui;

namespace PriverioCore;

public sealed class InterfaceLinkService : InterfaceLink.InterfaceLinkBase
{
    private static readonly EmptyReply Empty = new();

    private readonly ProviderHost _providers;
    private readonly CoreLog _log;
    private readonly CoreDataStore _store;
    private readonly CoreShutdown _shutdown;

    public InterfaceLinkService(ProviderHost providers, CoreLog log, CoreDataStore store, CoreShutdown shutdown)
    {
        _providers = providers;
        _log = log;
        _store = store;
        _shutdown = shutdown;
    }

    public override Task<EmptyReply> OnStartProviderSession(StartProviderSessionRequest request, ServerCallContext context)
    {
        _providers.StartSession(request);
        return Task.FromResult(Empty);
    }

    public override async Task<EmptyReply> OnEndProviderSession(EndProviderSessionRequest request, ServerCallContext context)
    {
        await _providers.EndSession(request.ApplicationId);
        return Empty;
    }

    public override Task<EmptyReply> OnAuthenticate(AuthenticateRequest request, ServerCallContext context)
    {
        _providers.Authenticate(request);
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnMapDrives(MapDrivesRequest request, ServerCallContext context)
    {
        _providers.MapDrives(request);
        return Task.FromResult(Empty);
    }

    public override async Task<EmptyReply> OnUnmapDrives(UnmapDrivesRequest request, ServerCallContext context)
    {
        await _providers.UnmapDrives(request);
        return Empty;
    }

    public override Task<GetLogLevelReply> OnGetLogLevel(GetLogLevelRequest request, ServerCallContext context)
    {
        return Task.FromResult(new GetLogLevelReply { Level = _log.Level });
    }

    public override Task<EmptyReply> OnSetLogLevel(SetLogLevelRequest request, ServerCallContext context)
    {
        _log.SetLevel(request.Level, request.ExpiryTime);
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnResetLogLevel(ResetLogLevelRequest request, ServerCallContext context)
    {
        _log.ResetLevel();
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnLog(LogRequest request, ServerCallContext context)
    {
        _log.Write(request.Level, "UI: " + request.Text);
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnDeleteLogFiles(DeleteLogFilesRequest request, ServerCallContext context)
    {
        _log.DeleteLogFiles();
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnStoreData(StoreDataRequest request, ServerCallContext context)
    {
        _store.Store(request.Store, request.Name, request.Value);
        return Task.FromResult(Empty);
    }

    public override Task<RetrieveDataReply> OnRetrieveData(RetrieveDataRequest request, ServerCallContext context)
    {
        return Task.FromResult(new RetrieveDataReply { Value = _store.Retrieve(request.Store, request.Name) ?? "" });
    }

    public override async Task<EmptyReply> OnPause(PauseRequest request, ServerCallContext context)
    {
        _log.Info($"Pause for {request.DurationSeconds} s");
        await _providers.Pause(request.DurationSeconds);
        return Empty;
    }

    public override async Task<EmptyReply> OnResume(ResumeRequest request, ServerCallContext context)
    {
        _log.Info("Resume");
        await _providers.Resume();
        return Empty;
    }

    /// <summary>
    /// Answers at once; the shutdown runs on and its progress comes through Reports.
    /// </summary>
    public override Task<EmptyReply> OnUserQuit(UserQuitRequest request, ServerCallContext context)
    {
        _shutdown.Start();
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnSystemState(SystemState request, ServerCallContext context)
    {
        _providers.SetNetworkAvailable(request.NetworkAvailable);
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnRetryFileUpload(RetryUploadRequest request, ServerCallContext context)
    {
        _providers.RetryUpload(request.NodeId);
        return Task.FromResult(Empty);
    }

    public override async Task<FileSystemReply> OnMoveItem(MoveItemRequest request, ServerCallContext context)
    {
        return new FileSystemReply { ErrorCode = await _providers.Move(request) };
    }

    public override async Task<FileSystemReply> OnDeleteItem(DeleteItemRequest request, ServerCallContext context)
    {
        return new FileSystemReply { ErrorCode = await _providers.Delete(request.NodeId) };
    }

    public override async Task<FileSystemReply> OnDeleteRemoteItem(DeleteRemoteItemRequest request, ServerCallContext context)
    {
        return new FileSystemReply { ErrorCode = await _providers.DeleteRemote(request.EndpointId, request.RemoteId) };
    }

    public override Task<SubscribeResourceResponse> OnSubscribeResource(SubscribeResourceRequest request, ServerCallContext context)
    {
        return _providers.Subscribe(request);
    }

    public override Task<UnsubscribeResourceResponse> OnUnsubscribeResource(UnsubscribeResourceRequest request, ServerCallContext context)
    {
        return _providers.Unsubscribe(request);
    }

    public override Task<EmptyReply> OnRequestDelta(RequestDeltaRequest request, ServerCallContext context)
    {
        _providers.RequestDelta(request.EndpointId);
        return Task.FromResult(Empty);
    }

    public override Task<EmptyReply> OnSetDeltaPeriodOverride(SetDeltaPeriodOverrideRequest request, ServerCallContext context)
    {
        _providers.SetDeltaPeriodOverride(request.EndpointId, request.DeltaPeriodSeconds);
        return Task.FromResult(Empty);
    }

    /// <summary>
    /// Starts with the current status, then every report until the client leaves or the core
    /// shuts down.
    /// </summary>
    public override Task Reports(ReportsRequest request, IServerStreamWriter<ReportsResponse> responseStream, ServerCallContext context)
    {
        return _providers.Reports.Stream(responseStream, context, _providers.StatusReport);
    }
}
