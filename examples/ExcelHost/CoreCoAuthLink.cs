using Grpc.Core;
using Priverio.Common.GrpcClients;

namespace ExcelHost;

/// <summary>
/// The core's side of coauth_link.proto, as far as the example needs it: paths under \\priverio\
/// are the product's and stand for the same path under P:\.
/// </summary>
public sealed class CoreCoAuthLink : CoAuthLink.CoAuthLinkBase
{
    public const string UncRoot = @"\\priverio\";
    public const string LocalRoot = @"P:\";

    public override Task<IsPriverioUncPathReply> IsPriverioUncPath(UncPathRequest request, ServerCallContext context) =>
        Task.FromResult(new IsPriverioUncPathReply { IsPriverioPath = request.Path.StartsWith(UncRoot, StringComparison.OrdinalIgnoreCase) });

    public override Task<SystemPathReply> GetSystemPathFromPriverioUncPath(UncPathRequest request, ServerCallContext context) =>
        Task.FromResult(new SystemPathReply
        {
            SystemPath = request.Path.StartsWith(UncRoot, StringComparison.OrdinalIgnoreCase) ? LocalRoot + request.Path[UncRoot.Length..] : request.Path
        });
}
