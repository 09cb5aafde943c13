/*
 * Runs the gRPC link client against an in-process server built on the generated InterfaceLink
 * base, over either a Unix domain socket or local TCP. Core records the requests it receives and
 * streams queued reports. Listener turns the first connect, status and conflict callbacks into
 * awaitable tasks and collects RPC errors. Each test starts the host, starts the link on the
 * host's address, makes one call or waits for pushed reports, and then stops the link.
 */
using Grpc.Core;
using Lanlalor.Priverio.Ui;
using PRIVERIO.Link;
using ReportStatus = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus;
using ReportSyncConflict = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict;

namespace PriverioLink.Tests;

public class PriverioLinkGrpcTests
{
    /// <summary>
    /// Bounds every wait on a completion source, so a lost message fails the test in ten seconds
    /// instead of hanging.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>The core's side of the link, from the generated InterfaceLink server base.</summary>
    private sealed class Core : InterfaceLink.InterfaceLinkBase
    {
        /// <summary>
        /// Continuations run asynchronously, so the test's await does not resume on the server's
        /// call thread inside TrySetResult.
        /// </summary>
        public TaskCompletionSource<SetLogLevelRequest> LogLevelSet { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public List<ReportsResponse> ReportsToSend { get; } = [];
        /// <summary>
        /// Null makes OnMoveItem throw an RpcException with status Internal instead of replying.
        /// </summary>
        public FileSystemReply.Types.ErrorCode? MoveResult { get; set; }
        public MoveItemRequest? LastMove { get; private set; }

        public override Task<EmptyReply> OnSetLogLevel(SetLogLevelRequest request, ServerCallContext context)
        {
            LogLevelSet.TrySetResult(request);
            return Task.FromResult(new EmptyReply());
        }

        public override Task<FileSystemReply> OnMoveItem(MoveItemRequest request, ServerCallContext context)
        {
            LastMove = request;
            if (MoveResult is not { } code)
                throw new RpcException(new Status(StatusCode.Internal, "move failed"));
            return Task.FromResult(new FileSystemReply { ErrorCode = code });
        }

        /// <summary>
        /// Reports are written in list order, so the status goes out before the conflict.
        /// </summary>
        public override async Task Reports(ReportsRequest request, IServerStreamWriter<ReportsResponse> responseStream, ServerCallContext context)
        {
            foreach (var report in ReportsToSend)
                await responseStream.WriteAsync(report);
            await TestHost.UntilEnd(context);
        }
    }

    private sealed class Listener : IPriverioLinkListener
    {
        /// <summary>
        /// TrySetResult keeps only the first connect, status or conflict; later callbacks are
        /// ignored.
        /// </summary>
        public TaskCompletionSource Reached { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public TaskCompletionSource<ReportStatus> Status { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public TaskCompletionSource<ReportSyncConflict> Conflict { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public List<Exception> Errors { get; } = [];

        public void SetCallbacks(PriverioLinkActions actions) { }
        public void Start() { }
        public void Stop() { }
        public void Connected() => Reached.TrySetResult();
        public void Disconnected() { }
        public void OnRpcLog(string text) { }
        /// <summary>
        /// Errors are added under the same lock the test takes when it reads the list.
        /// </summary>
        public void OnRpcError(Exception exception) { lock (Errors) Errors.Add(exception); }
        public void ReportSyncError(ReportsResponse.Types.ReportSyncError report) { }
        public void ReportSyncErrorResolved(ReportsResponse.Types.ReportSyncErrorResolved report) { }
        public void ReportSyncConflict(ReportSyncConflict report) => Conflict.TrySetResult(report);
        public Task ReportError(ReportsResponse.Types.ReportError report) => Task.CompletedTask;
        public void ReportErrorResolved(ReportsResponse.Types.ReportErrorResolved report) { }
        public Task ReportStatus(ReportStatus report)
        {
            Status.TrySetResult(report);
            return Task.CompletedTask;
        }
        public void ReportActivity(ReportsResponse.Types.ReportActivity report) { }
        public void ReportUploadSession(ReportsResponse.Types.ReportUploadSession report) { }
        public void ReportHttpTelemetryEvent(ReportsResponse.Types.ReportHttpTelemetryEvent report) { }
    }

    [Theory]
    [InlineData(false)] // "unix:" address: Unix domain socket
    [InlineData(true)]  // "127.0.0.1:port": plain HTTP/2
    public async Task SetLogLevel_ArrivesAtTheCoreWithLevelAndUtcExpiry(bool tcp)
    {
        var core = new Core();
        // await using disposes the host when the test ends, after the link has been stopped.
        await using var host = await TestHost.Start(core, tcp);
        var link = new PriverioLinkGrpc(new Listener());
        await link.Start(host.Address);

        // The core must receive the level, and the expiry as a compact yyyyMMddTHHmmss string in
        // UTC.
        link.OnSetLogLevel(LogLevel.Warning, new DateTime(2026, 3, 3, 14, 5, 9, DateTimeKind.Utc));

        var request = await core.LogLevelSet.Task.WaitAsync(Wait);
        Assert.Equal(LogLevel.Warning, request.Level);
        Assert.Equal("20260303T140509", request.ExpiryTime);
        await link.Stop();
    }

    [Fact]
    public async Task ReportsPushedByTheCore_ReachTheListener()
    {
        var core = new Core();
        var status = new ReportStatus { DatabaseReady = true, DatabaseMigrationType = ReportStatus.Types.DbMigrationType.MinorVersion };
        var provider = new ReportStatus.Types.ProviderStatus { Id = "p1", IsSignedIn = true };
        provider.Drives.Add(new ReportStatus.Types.DriveStatus { Id = "d1", Mounted = ReportStatus.Types.MountState.Lazy });
        status.Providers.Add(provider);
        // Reports are queued before the host starts, so they are ready as soon as the link opens
        // the report stream.
        core.ReportsToSend.Add(new ReportsResponse { Status = status });
        core.ReportsToSend.Add(new ReportsResponse
        {
            SyncConflict = new ReportSyncConflict
            {
                ConflictId = "c1",
                LocalNodeType = ReportsResponse.Types.NodeType.NodeFile,
                Conflict = ReportSyncConflict.Types.SyncConflictType.NameClash,
            }
        });
        await using var host = await TestHost.Start(core);
        var listener = new Listener();
        var link = new PriverioLinkGrpc(listener);

        await link.Start(host.Address);

        // Connected must arrive first; then the status and conflict reports are awaited in the
        // order they were sent.
        await listener.Reached.Task.WaitAsync(Wait);
        var received = await listener.Status.Task.WaitAsync(Wait);
        Assert.True(received.DatabaseReady);
        Assert.Equal(ReportStatus.Types.DbMigrationType.MinorVersion, received.DatabaseMigrationType);
        // The nested Single calls check for exactly one provider holding exactly one drive.
        var drive = Assert.Single(Assert.Single(received.Providers).Drives);
        Assert.Equal(ReportStatus.Types.MountState.Lazy, drive.Mounted);
        var conflict = await listener.Conflict.Task.WaitAsync(Wait);
        Assert.Equal("c1", conflict.ConflictId);
        Assert.Equal(ReportsResponse.Types.NodeType.NodeFile, conflict.LocalNodeType);
        Assert.Equal(ReportSyncConflict.Types.SyncConflictType.NameClash, conflict.Conflict);
        await link.Stop();
        Assert.True(link.IsStopped());
    }

    [Fact]
    public async Task MoveItem_ReturnsTheCoresCode_AndCriticalErrorWhenTheCallFails()
    {
        var core = new Core { MoveResult = FileSystemReply.Types.ErrorCode.AccessDenied };
        await using var host = await TestHost.Start(core);
        var listener = new Listener();
        var link = new PriverioLinkGrpc(listener);
        await link.Start(host.Address);

        var code = await link.OnMoveItem(new MoveItemRequest { NodeId = "n1", DestSystemPath = "/d/a.txt" });

        // The core's error code is passed back unchanged, and the request reaches the core with
        // its node and destination.
        Assert.Equal(FileSystemReply.Types.ErrorCode.AccessDenied, code);
        Assert.Equal("n1", core.LastMove!.NodeId);
        Assert.Equal("/d/a.txt", core.LastMove.DestSystemPath);

        // From here on the core throws, and the link is expected to answer CriticalError and pass
        // the RpcException to the listener's OnRpcError.
        core.MoveResult = null;
        code = await link.OnMoveItem(new MoveItemRequest { NodeId = "n2" });

        Assert.Equal(FileSystemReply.Types.ErrorCode.CriticalError, code);
        lock (listener.Errors)
            Assert.Contains(listener.Errors, e => e is RpcException { StatusCode: StatusCode.Internal });
        await link.Stop();
    }
}
