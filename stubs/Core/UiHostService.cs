// Stand-in for the UI host's UiHostGrpcService (015's ui_host.proto), the server side of 015's
// UiHostLinkGrpc: a UI process registers (Connect), listens for show events (EventStream) and mirrors
// its tray icon here (ChangeTrayIcon). The host's tray icon is this console: the line "show" on the
// standard input stands for a click on it and sends a show event to every listening UI.
using Grpc.Core;
using Lanlalor.Priverio.Rpc.UiHost;

namespace PriverioCore;

public sealed class UiHostService : UiHostGrpcService.UiHostGrpcServiceBase
{
    private readonly CoreLog _log;

    public Broadcaster<EventStreamResponse> Events { get; } = new();

    public UiHostService(CoreLog log)
    {
        _log = log;
    }

    public override Task<ConnectResponse> Connect(ConnectRequest request, ServerCallContext context)
    {
        _log.Info($"UI process {request.ProcessId} ({request.ProcessType}) connected");
        return Task.FromResult(new ConnectResponse { IsConnected = true });
    }

    public override Task EventStream(EventStreamRequest request, IServerStreamWriter<EventStreamResponse> responseStream, ServerCallContext context)
    {
        return Events.Stream(responseStream, context);
    }

    public override Task<ChangeTrayIconResponse> ChangeTrayIcon(ChangeTrayIconRequest request, ServerCallContext context)
    {
        // The tray animates every 400 ms, so icon changes are logged at debug level.
        _log.Write(Lanlalor.Priverio.Ui.LogLevel.Debug, $"Tray icon {request.Icon}: {request.Tooltip}");
        return Task.FromResult(new ChangeTrayIconResponse());
    }

    public void Show()
    {
        _log.Info($"Show event to {Events.Count} UI process(es)");
        Events.Publish(new EventStreamResponse { ShowEvent = new EventStreamResponse.Types.ShowEvent() });
    }
}
