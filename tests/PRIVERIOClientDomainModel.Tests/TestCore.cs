/*
 * Hosts an in-process gRPC server for one test and gives the test handles into it. Start creates a
 * temp folder, hosts the server on a socket in it, and sets Address only after the host has
 * started. Reports wait in an unbounded channel until a client's Reports stream reads them. Paused
 * and Resumed complete on the first matching call, while SubscribeReply and UnsubscribeState are
 * read as each call arrives. DisposeAsync stops the host and deletes the folder, so it needs Start
 * to have completed.
 */
using System.Threading.Channels;
using Grpc.Core;
using Lanlalor.Priverio.Ui;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace PRIVERIOClientDomainModel.Tests;

/// <summary>
/// The core's side of the link for tests: 015's generated InterfaceLink server base, served by Kestrel
/// over HTTP/2 on a Unix socket in a temp folder (the link's "unix:" address). Reports queued with
/// <see cref="Report"/> are streamed to the UI; pause and resume requests are recorded.
/// </summary>
internal sealed class TestCore : InterfaceLink.InterfaceLinkBase, IAsyncDisposable
{
    /// <summary>
    /// All Reports calls read this one channel, so two open streams would split the reports between
    /// them.
    /// </summary>
    private readonly Channel<ReportsResponse> _reports = Channel.CreateUnbounded<ReportsResponse>();
    private WebApplication? _app;
    private string? _folder;

    public string Address { get; private set; } = string.Empty;
    public TaskCompletionSource<PauseRequest> Paused { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
    public TaskCompletionSource<ResumeRequest> Resumed { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
    public SubscribeResourceResponse SubscribeReply { get; set; } = new();
    public SubscriptionState UnsubscribeState { get; set; }

    public static async Task<TestCore> Start()
    {
        // CreateTempSubdirectory makes a new uniquely named folder, so concurrent cores get
        // separate sockets.
        var core = new TestCore { _folder = Directory.CreateTempSubdirectory("dm-core-").FullName };
        var socket = Path.Combine(core._folder, "priverio.wpf.grpc");

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.ListenUnixSocket(socket, o => o.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        // Registering this instance makes MapGrpcService resolve it from the container, so calls
        // complete the same completion sources the test holds.
        builder.Services.AddSingleton(core);
        core._app = builder.Build();
        core._app.MapGrpcService<TestCore>();
        await core._app.StartAsync();
        core.Address = "unix:" + socket;
        return core;
    }

    /// <summary>
    /// An unbounded channel that is never completed accepts every write, so nothing is dropped.
    /// </summary>
    public void Report(ReportsResponse report) => _reports.Writer.TryWrite(report);

    public override Task<EmptyReply> OnPause(PauseRequest request, ServerCallContext context)
    {
        Paused.TrySetResult(request);
        return Task.FromResult(new EmptyReply());
    }

    public override Task<EmptyReply> OnResume(ResumeRequest request, ServerCallContext context)
    {
        Resumed.TrySetResult(request);
        return Task.FromResult(new EmptyReply());
    }

    /// <summary>
    /// The same reply object is returned to every call until a test replaces it.
    /// </summary>
    public override Task<SubscribeResourceResponse> OnSubscribeResource(SubscribeResourceRequest request, ServerCallContext context) => Task.FromResult(SubscribeReply);

    public override Task<UnsubscribeResourceResponse> OnUnsubscribeResource(UnsubscribeResourceRequest request, ServerCallContext context) =>
        Task.FromResult(new UnsubscribeResourceResponse { State = UnsubscribeState });

    public override Task<EmptyReply> OnLog(LogRequest request, ServerCallContext context) => Task.FromResult(new EmptyReply());

    public override async Task Reports(ReportsRequest request, IServerStreamWriter<ReportsResponse> responseStream, ServerCallContext context)
    {
        // Linking to ApplicationStopping ends the stream on host shutdown, so StopAsync is not
        // held open by a client that is still reading.
        var stopping = context.GetHttpContext().RequestServices.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;
        using var end = CancellationTokenSource.CreateLinkedTokenSource(context.CancellationToken, stopping);
        try
        {
            await foreach (var report in _reports.Reader.ReadAllAsync(end.Token))
                await responseStream.WriteAsync(report);
        }
        catch (OperationCanceledException)
        {
        }
    }

    public async ValueTask DisposeAsync()
    {
        await _app!.StopAsync();
        await _app.DisposeAsync();
        // The folder and its socket file are deleted only after the host has stopped listening on
        // it.
        Directory.Delete(_folder!, recursive: true);
    }
}
