// Stand-in for the core's side of 009's coauth_link.proto, for the Excel example and the add-in
// tests: a CoAuthLink server on a Unix socket in a temp folder, announced in that folder's
// <pid>.grpc file as the core writes it. Paths under \\priverio\ are the product's and stand for the
// same path under P:\; any other path is answered unchanged.
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Priverio.Common.GrpcClients;

namespace CoAuthLinkStandIn;

public class CoAuthLinkServer
{
    public const string UncRoot = @"\\priverio\";
    public const string LocalRoot = @"P:\";

    private WebApplication _app;

    public string GrpcDirectory { get; } = Directory.CreateTempSubdirectory("coauth-").FullName;

    public string Address { get; private set; }

    public async Task InitializeAsync()
    {
        string socket = Path.Combine(GrpcDirectory, "core.sock");
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.ListenUnixSocket(socket, l => l.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        _app = builder.Build();
        _app.MapGrpcService<CoAuthLinkService>();
        await _app.StartAsync();

        Address = "unix:" + socket;
        File.WriteAllText(Path.Combine(GrpcDirectory, $"{Environment.ProcessId}.grpc"), Address + Environment.NewLine);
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
            Task.FromResult(new SystemPathReply
            {
                SystemPath = request.Path.StartsWith(UncRoot, StringComparison.OrdinalIgnoreCase) ? LocalRoot + request.Path[UncRoot.Length..] : request.Path
            });
    }
}
