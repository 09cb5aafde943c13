using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Priverio.Common.GrpcClients;

namespace PriverioPlugInHelper.Tests;

/// <summary>
/// A minimal core side of coauth_link.proto on a Unix socket in a temp folder: paths under
/// \\priverio\ are the product's and stand for the same path under P:\. The folder also holds the
/// core's &lt;pid&gt;.grpc file with the socket address, as the core writes it.
/// </summary>
public sealed class CoAuthLinkServer : IAsyncLifetime
{
    public const string UncRoot = @"\\priverio\";
    public const string LocalRoot = @"P:\";

    private WebApplication _app;

    public string GrpcDirectory { get; } = Path.Combine(Path.GetTempPath(), "coauth-" + Guid.NewGuid().ToString("N")[..8]);

    public async Task InitializeAsync()
    {
        Directory.CreateDirectory(GrpcDirectory);
        string socket = Path.Combine(GrpcDirectory, "core.sock");

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.ListenUnixSocket(socket, l => l.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        _app = builder.Build();
        _app.MapGrpcService<CoAuthLinkService>();
        await _app.StartAsync();

        File.WriteAllText(Path.Combine(GrpcDirectory, "4242.grpc"), "unix:" + socket + Environment.NewLine);
    }

    public async Task DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
        Directory.Delete(GrpcDirectory, true);
    }

    private sealed class CoAuthLinkService : CoAuthLink.CoAuthLinkBase
    {
        public override Task<IsPriverioUncPathReply> IsPriverioUncPath(UncPathRequest request, ServerCallContext context) =>
            Task.FromResult(new IsPriverioUncPathReply { IsPriverioPath = request.Path.StartsWith(UncRoot, StringComparison.OrdinalIgnoreCase) });

        public override Task<SystemPathReply> GetSystemPathFromPriverioUncPath(UncPathRequest request, ServerCallContext context) =>
            Task.FromResult(new SystemPathReply { SystemPath = LocalRoot + request.Path[UncRoot.Length..] });
    }
}
