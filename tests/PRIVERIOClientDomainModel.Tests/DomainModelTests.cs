/*
 * Drives the domain model against the in-process TestCore server and local HTTP listeners. The
 * link tests start a TestCore, point a Core or Application at its address, push reports or set
 * canned replies, and wait on events through TaskCompletionSources bounded by Wait, so a missing
 * event fails after ten seconds instead of hanging. The mapping test runs BackgroundMappingService
 * with a begin callback that always fails. The telemetry test points a Client at TelemetryApi and
 * checks the batch it posts. Each link test stops client.Link before the TestCore is disposed at
 * the end of its scope.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Lanlalor.Priverio.Ui;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Services;
using Microsoft.Extensions.DependencyInjection;
using BackgroundMappingService = PRIVERIO.Client.DomainModel.Models.BackgroundMappingService;
using Core = PRIVERIO.Client.DomainModel.Models.Core;
using Endpoint = PRIVERIO.Client.DomainModel.Models.Endpoint;
using ReportActivity = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity;
using ReportError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError;
using ReportStatus = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus;
using ReportSyncConflict = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict;

namespace PRIVERIOClientDomainModel.Tests;

public class DomainModelTests
{
    /// <summary>
    /// This single timeout bounds every await on an event or reply, so a lost message fails the
    /// test instead of blocking it.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task LinkReports_AreRoutedToTheFeedsOfTheDriveTheyBelongTo()
    {
        await using var testCore = await TestCore.Start();
        var client = new Client();
        var core = new Core(client.Link, client.UiHostLink, null!, client.Log, new CancellationTokenSource());
        var driveId = Guid.NewGuid();
        // Going by the assertions below, conflicts reach this drive by the drive letter in their
        // path and errors reach it by its Id in OriginId.
        var drive = DriveFactory.GetDrive(client.Log, core.GrpcRouter, new Drive { Id = driveId, DriveLetter = "D" });
        var orphan = DriveFactory.GetOrphanedDrive(client.Log, core.GrpcRouter);
        var conflicts = new ConcurrentQueue<ConflictData>();
        var errors = new ConcurrentQueue<ErrorData>();
        var driveActivities = new ConcurrentQueue<ActivityData>();
        // RunContinuationsAsynchronously keeps the test's continuation from running inline on the
        // thread that raises the feed event.
        var orphanActivity = new TaskCompletionSource<ActivityData>(TaskCreationOptions.RunContinuationsAsynchronously);
        drive.ConflictFeed.ConflictRaised += (_, c) => conflicts.Enqueue(c);
        drive.ErrorMap.ErrorRaised += (_, e) => errors.Enqueue(e);
        drive.ActivityFeed.ActivityRaised += (_, a) => driveActivities.Enqueue(a);
        // The orphan expects one activity, so a TaskCompletionSource is enough; the drive's feeds
        // use queues so the test can assert they got nothing or exactly one item.
        orphan.ActivityFeed.ActivityRaised += (_, a) => orphanActivity.TrySetResult(a);

        // Reports wait in TestCore's unbounded channel, so they reach the client in the order
        // written once its stream reads them.
        await core.StartGrpc(testCore.Address);
        testCore.Report(new() { SyncConflict = new ReportSyncConflict { ConflictId = "c-d", SystemResolvedPath = @"D:\a.txt", LocalNodeType = ReportsResponse.Types.NodeType.NodeFile, Conflict = ReportSyncConflict.Types.SyncConflictType.NameClash } });
        // E: matches no drive here, so this conflict must not reach drive D's feed.
        testCore.Report(new() { SyncConflict = new ReportSyncConflict { ConflictId = "c-e", SystemResolvedPath = @"E:\a.txt" } });
        testCore.Report(new() { Error = new ReportError { Origin = ReportError.Types.OriginType.Drive, OriginId = driveId.ToString(), ErrorId = "e-d", Error = ReportError.Types.ErrorType.DriveForbidden } });
        // A random OriginId matches no drive, which is why only "e-d" is expected on drive D.
        testCore.Report(new() { Error = new ReportError { Origin = ReportError.Types.OriginType.Drive, OriginId = Guid.NewGuid().ToString(), ErrorId = "e-other" } });
        // A pipe path belongs to no drive letter, so only the orphan drive takes it; being last, it
        // also marks that every report before it has been handled.
        testCore.Report(new() { Activity = new ReportActivity { ActivityId = "a1", Type = ReportActivity.Types.ActivityType.Uploading, State = ReportActivity.Types.ActivityState.Underway, SystemPath = @"\\.\pipe\x", BytesTotal = 10, BytesTransferred = 4 } });

        var activity = await orphanActivity.Task.WaitAsync(Wait);
        Assert.Equal(ActivityType.Uploading, activity.Activity);
        Assert.Equal(ActivityState.Underway, activity.State);
        Assert.Equal((10L, 4L), (activity.BytesTotal, activity.BytesTransferred));
        // The pipe activity went to the orphan, so drive D's activity feed must still be empty.
        Assert.Empty(driveActivities);
        var conflict = Assert.Single(conflicts);
        // The report's enum values arrive as the domain enums, for example NodeFile becomes
        // NodeType.File.
        Assert.Equal(("c-d", NodeType.File, SyncConflictType.NameClash), (conflict.ConflictId, conflict.LocalNodeType, conflict.Conflict));
        var error = Assert.Single(errors);
        Assert.Equal(("e-d", GrpcErrorType.DriveForbidden), (error.Id, error.ExternalError));
        // The error is also kept in the drive's error map under its id, not only raised as an
        // event.
        Assert.True(drive.ErrorMap.TryGetError("e-d", out _));
        await client.Link.Stop();
    }

    [Fact]
    public async Task EndpointSubscriptions_FollowTheStateAndErrorTheCoreReplies()
    {
        await using var testCore = await TestCore.Start();
        var client = new Client();
        var core = new Core(client.Link, client.UiHostLink, null!, client.Log, new CancellationTokenSource());
        await core.StartGrpc(testCore.Address);
        // The endpoint starts from a status with id "ep1" that is active.
        var endpoint = new Endpoint(client.Log, client.Link, core.GrpcRouter, new GrpcEndpointStatus(new ReportStatus.Types.EndPointStatus { EndpointId = "ep1", IsActive = true }));

        // OnSubscribeResource reads SubscribeReply when each call arrives, so changing it between
        // calls sets the next reply.
        testCore.SubscribeReply = new() { State = SubscriptionState.Subscribed, SubscriptionId = "s1", ExpiryTime = "20300101T000000" };
        var subscribed = await endpoint.Subscribe("https://hook.example", TimeSpan.FromMinutes(5), "data");
        Assert.Equal(("s1", CloudSubscriptionError.Undefined), (subscribed.SubscriptionId, subscribed.Error));

        testCore.SubscribeReply = new() { State = SubscriptionState.Error, Error = SubscriptionError.Forbidden, SubscriptionId = "ignored" };
        var refused = await endpoint.Subscribe("https://hook.example", TimeSpan.FromMinutes(5), "data");
        // When the reply is in the Error state, its SubscriptionId ("ignored") is discarded, an
        // empty id is returned and the error becomes CloudSubscriptionError.Forbidden.
        Assert.Equal((string.Empty, CloudSubscriptionError.Forbidden), (refused.SubscriptionId, refused.Error));

        testCore.UnsubscribeState = SubscriptionState.Unsubscribed;
        // Unsubscribe returns true for an Unsubscribed reply and false for an Error reply.
        Assert.True(await endpoint.Unsubscribe("s1"));
        testCore.UnsubscribeState = SubscriptionState.Error;
        Assert.False(await endpoint.Unsubscribe("s1"));
        await client.Link.Stop();
    }

    [Fact]
    public async Task PauseAndResume_ReachTheCore_AndItsStatusDrivesThePausedState()
    {
        await using var testCore = await TestCore.Start();
        var client = new Client();
        var app = client.CreateApplication();
        // The Application exposes its core through an interface, so it is cast to Core to start
        // the gRPC connection.
        await ((Core)app.Core).StartGrpc(testCore.Address);

        await app.Pause(600);
        // A 600-second pause reaches the core as DurationSeconds 600.
        Assert.Equal(600u, (await testCore.Paused.Task.WaitAsync(Wait)).DurationSeconds);
        // After the core has received the request, a status report with IsPaused true must move
        // the tracker to Paused.
        await ReportPausedAndWait(app, testCore, true, PausedState.Paused);

        await app.Resume();
        await testCore.Resumed.Task.WaitAsync(Wait);
        await ReportPausedAndWait(app, testCore, false, PausedState.Active);
        await client.Link.Stop();
    }

    /// <summary>
    /// Subscribes before sending the report so the change cannot be missed, then removes the
    /// handler so the next call's report does not reach an earlier completion source.
    /// </summary>
    private static async Task ReportPausedAndWait(IApplication app, TestCore testCore, bool paused, PausedState expected)
    {
        var changed = new TaskCompletionSource<PausedState>(TaskCreationOptions.RunContinuationsAsynchronously);
        EventHandler<PausedState> handler = (_, s) => changed.TrySetResult(s);
        app.PausedStateTracker.StateChanged += handler;
        testCore.Report(new() { Status = new ReportStatus { IsPaused = paused } });
        Assert.Equal(expected, await changed.Task.WaitAsync(Wait));
        app.PausedStateTracker.StateChanged -= handler;
    }

    [Fact]
    public async Task AutoAssignedMapping_WhoseLettersAreAllInUse_EndsOutOfLetters()
    {
        var client = new Client();
        var outOfLetters = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Every letter is in use, so each begin fails, as Provider.OnBeginMapping does for a letter
        // it cannot mount.
        Task<bool> BeginMapping(BackgroundMappingEnvelope envelope)
        {
            // OutOfLetters is the state this test waits for; every other envelope is just refused.
            if (envelope.MessageState == BackgroundDriveMappingState.OutOfLetters)
                outOfLetters.TrySetResult();
            return Task.FromResult(false);
        }
        using var service = new BackgroundMappingService(client.Log, BeginMapping);
        // This drive offers only the letters X and Y, both treated as in use by BeginMapping.
        var drive = new Drive { Id = Guid.NewGuid(), DriveType = PriverioDriveType.DynamicMicrosoftTeams, DriveLetter = "X", DriveLetters = ['X', 'Y'] };

        // The policy asks for multiple drive letters; this request puts the drive in the queue,
        // and StartProcessIfNeeded then processes it.
        service.PrepareMappingRequest([drive], new BackgroundDriveMappingPolicy(Guid.NewGuid(), MappingGroupType.MultipleDriveLetters, TimeSpan.FromHours(1), false, 0));
        service.StartProcessIfNeeded(true);

        // The test passes as soon as any envelope reaches the OutOfLetters state, and fails on
        // timeout otherwise.
        await outOfLetters.Task.WaitAsync(Wait);
    }

    [Fact]
    public async Task ProviderTelemetry_IsQueued_AndPostedAsOneBatchToTheTelemetryApi()
    {
        using var api = new TelemetryApi();
        // "licence-1" becomes the registry's LicenseKey, which appears in the token request
        // checked at the end.
        var client = new Client(api.BaseUrl, "licence-1");
        var telemetry = client.Services.GetRequiredService<TelemetryService>();
        var tenancyId = Guid.NewGuid();
        var mappingGroup = new MappingGroup
        {
            Id = Guid.NewGuid(),
            TelemetryPolicy = new TelemetryPolicy { PolicyData = { Data = { IsTelemetryEnabled = true, TelemetryUrl = api.BaseUrl, BatchSize = 2, ReportingPeriod = 3600 } } },
        };
        // Setup comes before StartAsync so the service starts with its tenancy, mapping group,
        // tokens and session in place.
        telemetry.SetupTelemetryClient(new StartupPolicy { TenancyId = tenancyId }, mappingGroup, "id-token", "machine-1", "session-1");
        await telemetry.StartAsync();

        telemetry.SendProviderTelemetry(new GrpcHttpTelemetryEvent { Method = "GET", ResponseCode = 429, ProviderId = "p", RequestCategory = HttpTelemetryCategory.Delta });
        Assert.False(api.Batch.Task.IsCompleted); // one event is below the batch size: it waits in the queue
        telemetry.SendProviderTelemetry(new GrpcHttpTelemetryEvent { Method = "PUT", ResponseCode = 201, ProviderId = "p", RequestCategory = HttpTelemetryCategory.FileContentWrite });

        // The Authorization header carries "tok-1", the token TelemetryApi returns, so it shows
        // the token endpoint was used before the batch.
        var (auth, body) = await api.Batch.Task.WaitAsync(Wait);
        Assert.Equal("Bearer tok-1", auth);
        using var json = JsonDocument.Parse(body);
        var requests = json.RootElement.GetProperty("requests").EnumerateArray().ToArray();
        // Each request in the batch targets the provider-events path built from the tenancy id
        // given at setup.
        Assert.All(requests, r => Assert.Equal($"/v2/tenancies/{tenancyId}/priverio/provider/events", r.GetProperty("url").GetString()));
        var events = requests.Select(r => r.GetProperty("body").GetProperty("event")).ToArray();
        Assert.Equal(["GET", "PUT"], events.Select(e => e.GetProperty("method").GetString()));
        Assert.Equal(["Delta", "FileContentWrite"], events.Select(e => e.GetProperty("requestCategory").GetString()));
        Assert.All(events, e => Assert.Equal(("session-1", "4.5.6.7", mappingGroup.Id.ToString()),
            (e.GetProperty("sessionId").GetString(), e.GetProperty("priverioVersion").GetString(), e.GetProperty("mappingGroupId").GetString())));
        // The token request body carries both the licence key from the registry and the id token
        // given at setup.
        Assert.Contains(api.TokenRequests, t => t.Contains("priverio_license=licence-1") && t.Contains("token=id-token"));
    }

    /// <summary>
    /// The telemetry API on 127.0.0.1: tenancy metadata, the token endpoint and the batch endpoint.
    /// </summary>
    private sealed class TelemetryApi : IDisposable
    {
        private readonly HttpListener _listener = new();

        public string BaseUrl { get; }
        public ConcurrentQueue<string> TokenRequests { get; } = new();
        /// <summary>
        /// Only the first batch is kept; later TrySetResult calls are ignored.
        /// </summary>
        public TaskCompletionSource<(string? Auth, string Body)> Batch { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public TelemetryApi()
        {
            // A free loopback port is found the same way ApiListener finds one.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(BaseUrl + "/");
            _listener.Start();
            _ = Serve();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) when (!_listener.IsListening) { return; }

                // AbsolutePath drops the query string, so paths are matched without it.
                var path = context.Request.Url!.AbsolutePath;
                var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
                var (status, reply) = (200, "{}");
                // Metadata names this same listener plus /auth as the auth URL, so the client's
                // token request arrives at /auth/connect/token.
                if (path.EndsWith("/metadata"))
                    reply = $$"""{"authUrl":"{{BaseUrl}}/auth"}""";
                else if (path == "/auth/connect/token")
                {
                    TokenRequests.Enqueue(body);
                    reply = """{"access_token":"tok-1","token_type":"Bearer","expires_in":3600}""";
                }
                else if (path == "/$batch")
                {
                    Batch.TrySetResult((context.Request.Headers["Authorization"], body));
                    reply = """{"responses":[]}""";
                }
                else
                    status = 404;

                var bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Close alone ends the listener: the pending GetContextAsync throws while IsListening is
        /// false, so Serve returns.
        /// </summary>
        public void Dispose() => _listener.Close();
    }
}
