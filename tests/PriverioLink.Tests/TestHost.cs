/*
 * Starts an in-process ASP.NET Core gRPC server for one service object so that tests can dial it
 * with the same address string the link takes. Start builds a slim host whose Kestrel speaks only
 * HTTP/2 and registers the given object as a singleton, so every call reaches that same instance.
 * It then starts the host and works out the address. UntilEnd lets a server-streaming handler wait
 * until its call or the host ends. DisposeAsync stops and disposes the host before it deletes the
 * temp folder that holds the socket.
 */
using System.Net;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace PriverioLink.Tests;

/// <summary>
/// Kestrel over HTTP/2 serving one service made from a generated server base: on a Unix socket in a
/// temp folder (the link's "unix:" address), or on 127.0.0.1 with a free port ("host:port").
/// </summary>
internal sealed class TestHost : IAsyncDisposable
{
    private readonly WebApplication _app;
    private readonly string _folder;

    public string Address { get; }

    private TestHost(WebApplication app, string folder, string address)
    {
        _app = app;
        _folder = folder;
        Address = address;
    }

    public static async Task<TestHost> Start<TService>(TService service, bool tcp = false) where TService : class
    {
        // Each host gets its own temp folder, so tests running side by side never share a socket
        // path. The folder is created in TCP mode too and is always deleted in DisposeAsync.
        var folder = Directory.CreateTempSubdirectory("plink-").FullName;
        var socket = Path.Combine(folder, "link.sock");

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            // Port 0 lets the OS choose a free port, which is read back after start. The endpoints
            // have no TLS, so protocol negotiation cannot pick HTTP/2 and it has to be set here.
            if (tcp)
                kestrel.Listen(IPAddress.Loopback, 0, o => o.Protocols = HttpProtocols.Http2);
            else
                kestrel.ListenUnixSocket(socket, o => o.Protocols = HttpProtocols.Http2);
        });
        builder.Services.AddGrpc();
        // The gRPC endpoint resolves the service from DI, so each call runs on this exact object
        // and the test can inspect its state afterwards.
        builder.Services.AddSingleton(service);

        var app = builder.Build();
        app.MapGrpcService<TService>();
        // The host must be running before the addresses are read, because the TCP port is only
        // known once Kestrel has bound it.
        await app.StartAsync();

        var address = "unix:" + socket;
        if (tcp)
        {
            var bound = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
            address = new Uri(bound).Authority;
        }
        return new TestHost(app, folder, address);
    }

    /// <summary>Keeps a server stream open until the client leaves or the host stops.</summary>
    public static async Task UntilEnd(ServerCallContext context)
    {
        var stopping = context.GetHttpContext().RequestServices.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;
        // The linked token ends the wait when either the client cancels the call or the
        // application starts stopping, whichever comes first.
        using var end = CancellationTokenSource.CreateLinkedTokenSource(context.CancellationToken, stopping);
        try
        {
            // The infinite delay can only end through cancellation, so the caught exception is the
            // normal exit and the stream then completes.
            await Task.Delay(Timeout.Infinite, end.Token);
        }
        catch (OperationCanceledException)
        {
        }
    }

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
        Directory.Delete(_folder, recursive: true);
    }
}
