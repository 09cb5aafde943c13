/*
 * Tests UiHostLinkGrpc against a real UI-host gRPC server on a Unix socket. UiHost records the
 * first Connect request and answers it with its Accept flag. On EventStream it pushes one show
 * event and then either returns at once or stays open until the call ends. Listener turns the
 * link's Connected and Disconnected callbacks into flags and a signal. The three tests cover a
 * normal connect that is followed by the show callback, the host closing the stream, and the host
 * refusing Connect.
 */
using Grpc.Core;
using Lanlalor.Priverio.Rpc.UiHost;
using PRIVERIO.Link;

namespace PriverioLink.Tests;

public class UiHostLinkGrpcTests
{
    /// <summary>
    /// This is the upper bound for each awaited signal, so a link that never reacts fails the test
    /// instead of hanging it.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>The UI host's side, from the generated UiHostGrpcService server base.</summary>
    private sealed class UiHost : UiHostGrpcService.UiHostGrpcServiceBase
    {
        public bool Accept { get; init; } = true;
        public bool EndStream { get; init; }
        /// <summary>
        /// Continuations run asynchronously, so the test code does not resume on the gRPC handler
        /// thread that completes the source.
        /// </summary>
        public TaskCompletionSource<ConnectRequest> Connected { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public override Task<ConnectResponse> Connect(ConnectRequest request, ServerCallContext context)
        {
            // TrySetResult keeps only the first request and does not throw if Connect is called
            // again.
            Connected.TrySetResult(request);
            return Task.FromResult(new ConnectResponse { IsConnected = Accept });
        }

        public override async Task EventStream(EventStreamRequest request, IServerStreamWriter<EventStreamResponse> responseStream, ServerCallContext context)
        {
            await responseStream.WriteAsync(new EventStreamResponse { ShowEvent = new EventStreamResponse.Types.ShowEvent() });
            // Returning here completes the server stream right after the first event, which is the
            // case HostEndsTheEventStream waits on.
            if (EndStream)
                return;
            await TestHost.UntilEnd(context);
        }
    }

    private sealed class Listener : IUiHostLinkListener
    {
        public bool Reached { get; private set; }
        public bool Lost { get; private set; }
        public TaskCompletionSource LostSignal { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public void SetCallbacks(UiHostLinkActions actions) { }
        public void Start() { }
        public void Stop() { }
        public void Connected() => Reached = true;
        /// <summary>
        /// Lost serves the refused-connect test, which asserts right after Start throws. LostSignal
        /// serves the ended-stream test, where the disconnect happens later.
        /// </summary>
        public void Disconnected() { Lost = true; LostSignal.TrySetResult(); }
        public void OnRpcError(Exception exception) { }
    }

    [Fact]
    public async Task Connect_ThenShowEvent_CallsTheShowCallback()
    {
        var uiHost = new UiHost();
        await using var host = await TestHost.Start(uiHost);
        var listener = new Listener();
        var link = new UiHostLinkGrpc(listener);
        var shown = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        link.SetOnShow(() => shown.TrySetResult());

        await link.Start(host.Address);

        var connect = await uiHost.Connected.Task.WaitAsync(Wait);
        // The Connect request must carry this test process's id and the Wpf process type.
        Assert.Equal(Environment.ProcessId, connect.ProcessId);
        Assert.Equal(ProcessType.Wpf, connect.ProcessType);
        Assert.True(listener.Reached);
        await shown.Task.WaitAsync(Wait);
    }

    [Fact]
    public async Task HostEndsTheEventStream_ReportsDisconnected()
    {
        await using var host = await TestHost.Start(new UiHost { EndStream = true });
        var listener = new Listener();
        var link = new UiHostLinkGrpc(listener);

        await link.Start(host.Address);

        // The host ends the stream after its one event, and the test expects Disconnected to
        // follow. Reached confirms that Connected had fired first.
        await listener.LostSignal.Task.WaitAsync(Wait);
        Assert.True(listener.Reached);
    }

    [Fact]
    public async Task Connect_RefusedByTheHost_ThrowsAndReportsDisconnected()
    {
        await using var host = await TestHost.Start(new UiHost { Accept = false });
        var listener = new Listener();
        var link = new UiHostLinkGrpc(listener);

        // With IsConnected false, Start itself is expected to throw. By then Disconnected must
        // have been called and Connected never called.
        await Assert.ThrowsAsync<InvalidOperationException>(() => link.Start(host.Address));

        Assert.True(listener.Lost);
        Assert.False(listener.Reached);
    }
}
