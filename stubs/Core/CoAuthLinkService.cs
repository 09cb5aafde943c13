// Stand-in for the core's CoAuthLink gRPC service (009's coauth_link.proto), the server side of 009's
// CoAuthLinkClient, which the Office add-ins ask whether a path is one of the product's UNC paths and
// which local path it stands for. The UNC paths are \\PRIVERIO\<drive label>\... of the drives mapped
// here (ProviderHost.SystemPathFromUncPath).
using Grpc.Core;
using Priverio.Common.GrpcClients;

namespace PriverioCore;

public sealed class CoAuthLinkService : CoAuthLink.CoAuthLinkBase
{
    private readonly ProviderHost _providers;

    public CoAuthLinkService(ProviderHost providers)
    {
        _providers = providers;
    }

    public override Task<IsPriverioUncPathReply> IsPriverioUncPath(UncPathRequest request, ServerCallContext context)
    {
        return Task.FromResult(new IsPriverioUncPathReply { IsPriverioPath = _providers.SystemPathFromUncPath(request.Path) != null });
    }

    /// <summary>
    /// The path asked for when it has no local path.
    /// </summary>
    public override Task<SystemPathReply> GetSystemPathFromPriverioUncPath(UncPathRequest request, ServerCallContext context)
    {
        return Task.FromResult(new SystemPathReply { SystemPath = _providers.SystemPathFromUncPath(request.Path) ?? request.Path });
    }
}
