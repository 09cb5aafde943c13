/*
 * Tests ResolveConflictsController by hosting the InterfaceLink service on Kestrel at a loopback
 * port chosen by the OS. A PriverioLinkGrpc connects to it, one resolution runs, and the test gets
 * back both the controller's error code and the requests the core recorded. Each resolution builds
 * a fresh server and link, so recorded calls never carry over between runs. Core records remote
 * deletes, local deletes and moves as text, and can be told which code to answer a remote delete
 * with.
 */
using System.Net;
using Grpc.Core;
using Lanlalor.Priverio.Ui;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.WPF.Controllers;
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Logger;
using ErrorCode = Lanlalor.Priverio.Ui.FileSystemReply.Types.ErrorCode;

namespace PRIVERIOClientWPF.Tests;

/// <summary>
/// The issue resolver's job: ResolveConflictsController over the program's link
/// (PriverioLinkGrpc with the 018 listener) to a core on 127.0.0.1 serving the generated
/// InterfaceLink server base.
/// </summary>
public class ResolveConflictsControllerTests
{
    private sealed class Core : InterfaceLink.InterfaceLinkBase
    {
        /// <summary>
        /// Locked because gRPC handlers may run on different threads.
        /// </summary>
        public List<string> Calls { get; } = [];
        /// <summary>
        /// A test can set this to make the remote delete fail.
        /// </summary>
        public ErrorCode DeleteRemoteResult { get; set; } = ErrorCode.Success;

        public override Task<FileSystemReply> OnDeleteRemoteItem(DeleteRemoteItemRequest request, ServerCallContext context)
        {
            lock (Calls) Calls.Add($"delete remote {request.EndpointId} {request.RemoteId}");
            return Task.FromResult(new FileSystemReply { ErrorCode = DeleteRemoteResult });
        }

        public override Task<FileSystemReply> OnDeleteItem(DeleteItemRequest request, ServerCallContext context)
        {
            lock (Calls) Calls.Add($"delete local {request.NodeId}");
            return Task.FromResult(new FileSystemReply { ErrorCode = ErrorCode.Success });
        }

        public override Task<FileSystemReply> OnMoveItem(MoveItemRequest request, ServerCallContext context)
        {
            lock (Calls) Calls.Add($"move {request.NodeId} {request.DestSystemPath}");
            return Task.FromResult(new FileSystemReply { ErrorCode = ErrorCode.Success });
        }
    }

    /// <summary>
    /// NewLocalPath lies in this folder, so a Replace move lands here under the remote file's name.
    /// </summary>
    private static readonly string LocalFolder = Path.Combine(Path.GetTempPath(), "X", "Reports");

    /// <summary>
    /// The fixed ids show up verbatim in the expected call texts, for example "delete remote
    /// endpoint-1 remote-9".
    /// </summary>
    private static DriveErrorUI Conflict(SyncConflictType type) => new()
    {
        ErrorType = DriveErrorType.Conflict,
        ConflictType = type,
        LocalId = "local-7",
        RemoteId = "remote-9",
        EndpointId = "endpoint-1",
        NewLocalPath = Path.Combine(LocalFolder, "budget (1).xlsx"),
        ConflictingRemotePath = "/Shared Documents/Reports/budget.xlsx",
    };

    private static async Task<(Core Core, ErrorCode Result)> Resolve(Func<ResolveConflictsController, Task<ErrorCode>> resolve, ErrorCode deleteRemoteResult = ErrorCode.Success)
    {
        var core = new Core { DeleteRemoteResult = deleteRemoteResult };
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        // Port 0 lets the OS pick a free port; HTTP/2 only, since gRPC needs it and no TLS is set
        // up.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, o => o.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        // Registered as a singleton so the mapped gRPC service is this instance, whose Calls the
        // test reads.
        builder.Services.AddSingleton(core);
        // Disposed when Resolve returns, after the finally block has stopped it.
        await using var app = builder.Build();
        app.MapGrpcService<Core>();
        await app.StartAsync();
        var address = new Uri(app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First()).Authority;

        ILog log = new Log();
        var link = new PriverioLinkGrpc(new PriverioLinkListener(log));
        await link.Start(address);
        try
        {
            // The ten-second limit turns a hung call into a test failure.
            var result = await resolve(new ResolveConflictsController(link, log)).WaitAsync(TimeSpan.FromSeconds(10));
            return (core, result);
        }
        finally
        {
            // The link is stopped before the server it is connected to.
            await link.Stop();
            await app.StopAsync();
        }
    }

    [Fact]
    public async Task Replace_DeletesTheRemoteItemThenMovesTheLocalOneToTheRemoteName()
    {
        var (core, result) = await Resolve(c => c.ResolveConflictingItem(Conflict(SyncConflictType.ContentClash), ConflictResolutionType.Replace));

        Assert.Equal(ErrorCode.Success, result);
        // The remote item is deleted first, then the local one is moved to LocalFolder joined with
        // "budget.xlsx", the last segment of ConflictingRemotePath.
        Assert.Equal(["delete remote endpoint-1 remote-9", $"move local-7 {Path.Combine(LocalFolder, "budget.xlsx")}"], core.Calls);
    }

    [Fact]
    public async Task Replace_WhenTheCoreRefusesTheRemoteDelete_ReturnsItsCodeAndMovesNothing()
    {
        var (core, result) = await Resolve(c => c.ResolveConflictingItem(Conflict(SyncConflictType.ContentClash), ConflictResolutionType.Replace),
            deleteRemoteResult: ErrorCode.AccessDenied);

        Assert.Equal(ErrorCode.AccessDenied, result);
        // When the core refuses the delete, the refusal is returned and no move is sent.
        Assert.Equal(["delete remote endpoint-1 remote-9"], core.Calls);
    }

    /// <summary>
    /// KeepLocal deletes the remote copy, but not when it is already gone remotely; KeepRemote
    /// deletes the local node; KeepBoth moves the local item to the path passed in.
    /// </summary>
    [Theory]
    [InlineData(SyncConflictType.ContentClash, ConflictResolutionType.KeepLocal, "delete remote endpoint-1 remote-9")]
    [InlineData(SyncConflictType.UploadRemoteDeleted, ConflictResolutionType.KeepLocal, null)]
    [InlineData(SyncConflictType.ContentClash, ConflictResolutionType.KeepRemote, "delete local local-7")]
    [InlineData(SyncConflictType.ContentClash, ConflictResolutionType.KeepBoth, "move local-7 /renamed/budget (2).xlsx")]
    public async Task EachResolution_SendsItsRequest(SyncConflictType type, ConflictResolutionType resolution, string? expectedCall)
    {
        var (core, result) = await Resolve(c => c.ResolveConflictingItem(Conflict(type), resolution, "/renamed/budget (2).xlsx"));

        Assert.Equal(ErrorCode.Success, result);
        // A null expectation means the core receives no request.
        Assert.Equal(expectedCall is null ? [] : [expectedCall], core.Calls);
    }
}
