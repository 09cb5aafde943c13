using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Lanlalor.Priverio.Ui;
using LanlalorProvidersMicrosoft365.Tests;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.Common.UiHostLink;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Models;
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Logger;
using UiLogLevel = Lanlalor.Priverio.Ui.LogLevel;
using DriveTypeId = Lanlalor.Priverio.Ui.MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId;

namespace CoreStandIn.Tests;

/// <summary>
/// The client's side as the program joins it (017's SpawnCoreService, 010's Core, 015's links with
/// 018's listeners) against the core stand-in (stubs/Core) running as its own process.
/// </summary>
public sealed class CoreStandInTests : IDisposable
{
    /// <summary>
    /// Bounds each Until poll and the wait for the second test's process to exit.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>The stand-in's program (apphost) beside the PriverioCore.dll the build hands over.</summary>
    private static readonly string CorePath = Path.ChangeExtension(
        typeof(CoreStandInTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "CoreStandIn").Value!,
        OperatingSystem.IsWindows() ? ".exe" : null);

    /// <summary>
    /// Temporary user data, log and gRPC folders for this test instance, removed in Dispose.
    /// </summary>
    private readonly TempPaths _paths = new();
    /// <summary>
    /// Collects every line written to _log, including the core's own output, which comes back as
    /// "CORE: ..." lines that the first test searches.
    /// </summary>
    private readonly LineSink _lines = new();
    private readonly Log _log = new();

    public CoreStandInTests()
    {
        // The sink is attached and the level set to Trace before any test runs, so no line written
        // to _log is filtered out.
        _log.AddSink(_lines);
        _log.SetLogLevel(WELTERIA.PRIVERIO.Logger.LogLevel.Trace);
    }

    [Fact]
    public async Task SpawnedCore_MapsADrive_AndTheDeltaNodesArriveThroughReports()
    {
        // Plays Microsoft Graph with one folder and one file inside it, so the delta should report
        // both, the file at /Docs/a.txt.
        using var graph = new GraphListener();
        graph.Items["folder-1"] = new GraphItem { Id = "folder-1", Name = "Docs", IsFolder = true };
        graph.Items["file-1"] = new GraphItem { Id = "file-1", Name = "a.txt", ParentId = "folder-1", Content = "hello"u8.ToArray() };

        var config = new PRIVERIO.Generated.Config.Config();
        var generator = new ConfigGeneratorService(new NoCleanupPolicy(), config, Options.Create(new ConfigGeneratorOptions
        {
            OutputConfigFilePrefix = "config", OutputConfigFileSuffix = ".json", CurrentProcessId = Environment.ProcessId.ToString(),
        }), _log);
        await generator.AppendCleanupPolicyToConfigAsync();
        var registry = new DictionaryRegistry { Values = { ["CorePath"] = CorePath } };
        var services = new ServiceCollection().AddSingleton<IConfigGeneratorService>(generator).BuildServiceProvider();
        var spawn = new SpawnCoreService("", config, new NoVdi(), _paths, _log, registry, "1", services);
        var link = new PriverioLinkGrpc(new PriverioLinkListener(_log));
        var core = new Core(link, new UiHostLinkGrpc(new UiHostLinkListener(_log)), spawn, _log, new CancellationTokenSource());
        var statuses = new ConcurrentQueue<GrpcStatus>();
        var activities = new ConcurrentQueue<GrpcActivity>();
        // Handlers are attached before StartCore so that no early status or activity report is
        // missed; the queues are read by the asserts below.
        core.GrpcRouter.StatusReported += (_, status) => statuses.Enqueue(status);
        core.GrpcRouter.ActivityReported += (_, activity) => activities.Enqueue(activity);
        try
        {
            await core.StartCore();
            await Until(() => core.CoreStateTracker.State == CoreState.Ready);
            // Started with the temp settings file (its output comes back as "CORE: ..." lines).
            await Until(() => _lines.Lines.Any(l => l.StartsWith("CORE:") && l.Contains(generator.GetTempConfigFilePath)));

            // The provider URL points the core at the local listener, and the token "ui-token" in
            // the auth information must reach Graph as the bearer header checked further down.
            await link.OnStartProviderSession(new StartProviderSessionRequest
            {
                ApplicationId = "app-1",
                ApplicationType = "aab2c252-2582-4933-a46b-4d0ec7b5b819",
                ApplicationTypeName = "Microsoft365",
                ProviderSettings = new() { CustomProviderUrl = graph.BaseUrl },
                AuthenticationSettings = new()
                {
                    UserName = "user@contoso.test",
                    AuthInformation = JsonSerializer.Serialize(new { Username = "user@contoso.test", GraphToken = "ui-token", GraphExpiryTime = DateTimeOffset.UtcNow.AddHours(1) }),
                },
            });
            await Until(() => statuses.Any(s => s.ProviderStatuses.TryGetValue("app-1", out var provider) && provider.IsSignedIn));

            await link.OnMapDrives(new MapDrivesRequest
            {
                Drives =
                {
                    new MapDrivesRequest.Types.DriveMapping
                    {
                        // Drive letter P is why the file's system path comes back as
                        // P:\Docs\a.txt.
                        ApplicationId = "app-1", DriveId = "drive-1", DriveLetter = "P", DriveLabel = "OneDrive",
                        DriveTypeId = DriveTypeId.FileServer, DriveTypeProperties = "{}",
                    },
                },
            });
            await Until(() => statuses.Any(s => s.EndpointStatuses.TryGetValue("drive-1", out var endpoint) && endpoint.IsActive));
            // Last is the newest report, the one that met the condition above or a later one.
            var mapped = statuses.Last();
            Assert.Equal(MountState.Mounted, mapped.DriveStatuses["drive-1"].Mounted);
            Assert.Equal(PriverioDriveType.DirectOneDrive, mapped.EndpointStatuses["drive-1"].DriveType);

            await link.OnRequestDelta(new RequestDeltaRequest { EndpointId = "drive-1" });
            await Until(() => activities.Any(a => a.RemoteId == "file-1"));
            var file = activities.Single(a => a.RemoteId == "file-1");
            // Compares all five fields in one tuple, so a failure shows every value at once.
            Assert.Equal((ActivityType.Create, PRIVERIO.Client.Common.Enums.NodeType.File, "drive-1", "/Docs/a.txt", @"P:\Docs\a.txt"),
                (file.Activity, file.NodeType, file.EndpointId, file.CloudPath, file.SystemPath));
            Assert.Contains(activities, a => a.RemoteId == "folder-1" && a.NodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory);
            // Single also checks that exactly one delta request was made.
            Assert.Equal("Bearer ui-token", Assert.Single(graph.RequestsMatching("GET", "/delta")).Authorization);

            // A move of a reported node goes to Graph as a PATCH naming the target.
            Assert.Equal(FileSystemReply.Types.ErrorCode.Success, await link.OnMoveItem(new MoveItemRequest { NodeId = "file-1", DestSystemPath = @"P:\b.txt" }));
            // The move target P:\b.txt must reach Graph as the new name "b.txt" in the PATCH body.
            Assert.Contains("\"b.txt\"", Encoding.UTF8.GetString(Assert.Single(graph.RequestsMatching("PATCH", "/items/file-1")).Body));

            // A delete of a reported node goes to Graph with its content tag and comes back as an activity.
            var tag = graph.Items["file-1"].CTag;
            Assert.Equal(FileSystemReply.Types.ErrorCode.Success, await link.OnDeleteItem(new DeleteItemRequest { NodeId = "file-1" }));
            // The If-Match header must equal the content tag read before the delete.
            Assert.Equal(tag, Assert.Single(graph.RequestsMatching("DELETE", "/items/file-1")).IfMatch);
            Assert.False(graph.Items.ContainsKey("file-1"));
            await Until(() => activities.Any(a => a.RemoteId == "file-1" && a.Activity == ActivityType.Deleted));

            // Debug for one hour; the core confirms with a "Log level set to Debug until" line on
            // its output.
            link.OnSetLogLevel(UiLogLevel.Debug, DateTime.Now.AddHours(1));
            Assert.Equal(UiLogLevel.Debug, link.OnGetLogLevel());
            await Until(() => _lines.Lines.Any(l => l.StartsWith("CORE:") && l.Contains("Log level set to Debug until")));

            await core.StopCore();
            await Until(() => core.CoreStateTracker.State == CoreState.ShutDownNormally);
            // After a normal shutdown no .grpc endpoint file may be left in the user gRPC folder.
            Assert.Empty(Directory.GetFiles(_paths.UserGrpcDirectoryPath, "*.grpc"));
        }
        finally
        {
            // Cleanup also runs when an assert fails partway through: it stops a core still
            // running, stops the link and removes the temporary config file.
            if (spawn.IsRunning())
            {
                await spawn.Stop();
            }
            await link.Stop();
            generator.CleanupConfig();
        }
    }

    [Fact]
    public async Task UiHostConnect_ThenShowOnTheCoreConsole_CallsTheShowCallback()
    {
        // Started with SpawnCoreService's arguments, with a console to type into.
        var output = new ConcurrentQueue<string>();
        using var process = new Process
        {
            StartInfo = new ProcessStartInfo(CorePath)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                ArgumentList = { "--user_data_path", _paths.UserDataDirectoryPath, "--log_path", _paths.LogDirectoryPath, "--session_id", "1" },
            },
        };
        process.OutputDataReceived += (_, e) => { if (e.Data != null) output.Enqueue(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        try
        {
            // The core's .grpc file, named after its process id, shows that it is up before the UI
            // host link starts.
            await Until(() => File.Exists(Path.Combine(_paths.UserGrpcDirectoryPath, process.Id + ".grpc")));
            var uiHost = new UiHostLinkGrpc(new UiHostLinkListener(_log));
            // RunContinuationsAsynchronously keeps the awaiting code from running on the thread
            // that calls the show callback.
            var shown = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            uiHost.SetOnShow(() => shown.TrySetResult());

            // The UI host address 010's Application gives the link.
            await uiHost.Start("unix:" + Path.Join(_paths.UserDataDirectoryPath, "grpc", "priverio.wpf.grpc"));
            // The core logs Connect with this test process's id and the type Wpf.
            await Until(() => output.Any(l => l.Contains($"UI process {Environment.ProcessId} (Wpf) connected")));
            // The event stream opens just after Connect returns, so "show" is typed until it is heard.
            await Until(() =>
            {
                // Each poll types another "show"; shows after the first leave the result
                // unchanged, since TrySetResult ignores them.
                process.StandardInput.WriteLine("show");
                return shown.Task.IsCompleted;
            });

            // "quit" must end the core with exit code 0.
            process.StandardInput.WriteLine("quit");
            await process.WaitForExitAsync().WaitAsync(Wait);
            Assert.Equal(0, process.ExitCode);
        }
        finally
        {
            // Kills the core if the test failed before it exited, so no process is left behind.
            if (!process.HasExited)
            {
                process.Kill();
            }
        }
    }

    /// <summary>
    /// Checks the condition first, so a condition that already holds returns at once. Otherwise it
    /// sleeps 200 ms between checks and throws TimeoutException after Wait; for example, a
    /// condition that holds on the third check returns after about 400 ms.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow + Wait;
        while (!condition())
        {
            if (DateTime.UtcNow > deadline)
            {
                throw new TimeoutException("Condition not met in time");
            }
            await Task.Delay(200);
        }
    }

    public void Dispose()
    {
        // Disposes the log and its sink first, then deletes the temporary folders.
        _log.Dispose();
        _paths.Dispose();
    }
}
