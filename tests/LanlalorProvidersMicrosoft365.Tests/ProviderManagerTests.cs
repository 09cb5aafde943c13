/*
 * Runs the provider manager against the in-process Graph listener and asserts on both the
 * callbacks it raises and the HTTP requests the listener recorded. ProviderManagerHost sets every
 * delegate before any call and turns each asynchronous callback into a task the test can await
 * within a time limit. Cache values, local files, logs and reported errors are held in concurrent
 * collections. Most tests seed Graph.Items, map the drive, start one operation with its own
 * operation id, await that id's update and then check what was recorded; the telemetry test
 * instead wraps a stub message handler directly.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Lanlalor.Priverio.Providers;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Http;
using Lanlalor.Providers.Types.Models;
using Newtonsoft.Json;
using Priverio.Providers.ProviderManager;
using Priverio.Providers.ProviderManager.HttpHandlers;

namespace LanlalorProvidersMicrosoft365.Tests;

/// <summary>
/// Drives ProviderManager the way its host (the core) does: callbacks first, then Initialize,
/// StartProviderSession, MapCloudDrive, and operations whose results come back through callbacks.
/// </summary>
public sealed class ProviderManagerHost : IDisposable
{
    public const string ApplicationId = "app-1";
    /// <summary>
    /// Bounds every wait on a callback, so a callback that never comes fails the test with a
    /// TimeoutException instead of hanging it.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

    public GraphListener Graph { get; } = new();
    public ProviderManager Manager { get; } = new();
    /// <summary>
    /// Host cache under category/name keys; the upload test expects it empty once the commit
    /// succeeds.
    /// </summary>
    public ConcurrentDictionary<string, string> CacheValues { get; } = new();
    public ConcurrentDictionary<string, byte[]> LocalFiles { get; } = new();
    public ConcurrentQueue<(ProviderError Error, string ErrorId)> ReportedErrors { get; } = new();
    public ConcurrentQueue<string> Logs { get; } = new();
    /// <summary>
    /// Filled by RemoteUpdateDelegate before the matching update completes, so a test can read it
    /// right after awaiting that update.
    /// </summary>
    public ConcurrentDictionary<long, Node> ConflictingNodes { get; } = new();

    /// <summary>
    /// Completed by the first callback only, because TrySetResult ignores later ones; one host
    /// therefore supports one start and one mapping.
    /// </summary>
    private readonly TaskCompletionSource<ErrorResponse> _session = new();
    private readonly TaskCompletionSource<(MapCloudDriveResponse, ErrorResponse)> _mapped = new();
    /// <summary>
    /// The callback and WaitUpdateAsync both reach this through GetOrAdd, so the result is kept
    /// whichever side gets to an operation id first.
    /// </summary>
    private readonly ConcurrentDictionary<long, TaskCompletionSource<(ErrorResponse, NodeUpdate)>> _updates = new();
    /// <summary>
    /// Not readonly: RequestDeltaAsync puts in a fresh source before each request.
    /// </summary>
    private TaskCompletionSource<(DeltaResponse, ErrorResponse)> _delta = new();

    public CloudDriveContext DriveContext { get; private set; } = null!;
    public string SyncRootId { get; private set; } = null!;

    public ProviderManagerHost()
    {
        // With 1 MB chunk sizes, any file below 1,048,576 bytes goes up in a single chunk.
        Manager.ConfigDelegate = () => new Config
        {
            ProviderMaxCountTotalTasks = 8, ProviderMaxCountDeltaTasks = 2, ProviderMaxHttpRetryCount = 3,
            ProviderMinRetryDurationSecs = 0, ProviderMaxRetryDurationSecs = 5, ProviderHttpTimeoutSeconds = 30,
            ProviderDownloadChunkSizeMb = 1, ProviderUploadChunkSizeMb = 1, ProviderAPIMaxConcurrency = 4,
        };
        Manager.GetCacheValueDelegate = (ctx, category, name) => CacheValues.GetValueOrDefault($"{category}/{name}");
        Manager.SetCacheValueDelegate = (ctx, category, name, value) => CacheValues[$"{category}/{name}"] = value;
        Manager.DeleteCacheValueDelegate = (ctx, category, name) => CacheValues.TryRemove($"{category}/{name}", out _);
        // No settings are stored: every lookup returns null and every write is dropped.
        Manager.GetSettingsDelegate = (section, name) => null;
        Manager.SetSettingsDelegate = (section, name, value) => { };
        Manager.LogDelegate = (ctx, level, source, message) => Logs.Enqueue($"{level} {source}: {message}");
        Manager.IsHttpTraceAllowedDelegate = () => false;
        Manager.HttpTraceDelegate = (id, body) => { };
        // No file is checked out, and check-in is always allowed.
        Manager.GetCheckedOutFilesDelegate = ctx => new List<string>();
        Manager.CanCheckInFileDelegate = (ctx, remoteId) => true;
        Manager.ReportErrorDelegate = (ctx, error, errorId, errorContext) => ReportedErrors.Enqueue((error, errorId));
        Manager.ProviderStartSessionDelegate = (policy, error) => _session.TrySetResult(error);
        Manager.MappedCloudDriveDelegate = (mapping, response, error) => _mapped.TrySetResult((response, error));
        Manager.DeltaDelegate = (ctx, delta, error) => _delta.TrySetResult((delta, error));
        Manager.RemoteUpdateDelegate = (ctx, error, type, operationId, nodeUpdate, conflicting) =>
        {
            if (conflicting != null) ConflictingNodes[operationId] = conflicting;
            _updates.GetOrAdd(operationId, _ => new()).TrySetResult((error, nodeUpdate));
        };
        // Serves a slice of the seeded bytes; an unseeded local id throws KeyNotFoundException.
        // For 11 seeded bytes read at offset 0 with length 11, the whole array comes back.
        Manager.ReadLocalFileDelegate = (ctx, localId, offset, length) => new LocalReadResponse
        {
            Error = LocalReadError.Success,
            Data = LocalFiles[localId].Skip((int)offset).Take((int)length).ToArray(),
        };
    }

    /// <summary>
    /// A null graphToken leaves Authentication null; otherwise the token travels as serialized
    /// TokenData that expires an hour ahead. CustomProviderUrl sends every Graph call to the
    /// listener.
    /// </summary>
    public ProviderPolicy Policy(string? graphToken = "test-token") => new()
    {
        ApplicationId = ApplicationId,
        ApplicationType = "AAB2C252-2582-4933-A46B-4D0EC7B5B819",
        ApplicationTypeName = "Microsoft365",
        Authentication = graphToken == null ? null : new AuthenticationData
        {
            Username = "user@contoso.test",
            AuthInformation = JsonConvert.SerializeObject(new TokenData { GraphToken = graphToken, GraphExpiryTime = DateTimeOffset.UtcNow.AddHours(1) }),
        },
        BandwidthPolicy = new BandwidthPolicy { MaximumConcurrentUploads = 2, MaximumConcurrentDownloads = 2 },
        ProviderSettings = new ProviderSettings { CustomProviderUrl = Graph.BaseUrl },
    };

    /// <summary>Initialize, StartProviderSession and MapCloudDrive of the user's OneDrive.</summary>
    public async Task StartAndMapAsync()
    {
        // The session result is awaited before mapping, so the mapping runs against a started
        // session.
        Manager.Initialize();
        Manager.StartProviderSession(Policy());
        Assert.Equal(ProviderError.Success, (await _session.Task.WaitAsync(Timeout)).Error);

        // mapping-1 names the mapping, not the Graph drive; the root id and url read back below
        // are expected to match the listener's drive answer.
        Manager.MapCloudDrive(new CloudDriveMapping
        {
            ApplicationId = ApplicationId,
            DriveId = "mapping-1",
            DriveTypeData = new CloudDriveTypeData { Type = EndpointTypes.DirectOneDrive, Properties = "{}" },
        });
        var (response, error) = await _mapped.Task.WaitAsync(Timeout);
        Assert.Equal(ProviderError.Success, error.Error);
        // Later operations take this context and root id, so StartAndMapAsync has to finish before
        // any of them.
        DriveContext = response.CloudDriveContext;
        SyncRootId = response.SyncRootId;
    }

    public async Task<(DeltaResponse Delta, ErrorResponse Error)> RequestDeltaAsync(string? deltaToken = null)
    {
        // The fresh source goes in before RequestDelta, so the callback completes this request's
        // task and not an older one; the tests that pass a null token expect a full listing.
        _delta = new();
        Manager.RequestDelta(DriveContext, SyncRootId, deltaToken, false);
        return await _delta.Task.WaitAsync(Timeout);
    }

    public Task<(ErrorResponse Error, NodeUpdate Update)> WaitUpdateAsync(long operationId) =>
        _updates.GetOrAdd(operationId, _ => new()).Task.WaitAsync(Timeout);

    public void Dispose() => Graph.Dispose();
}

public class ProviderManagerTests
{
    [Fact]
    public async Task RequestDelta_DeliversTheNodesTheServerListed()
    {
        using var host = new ProviderManagerHost();
        // Seeded before mapping so the first delta already lists them; file-1 sits inside
        // folder-1.
        host.Graph.Items["folder-1"] = new GraphItem { Id = "folder-1", Name = "Docs", IsFolder = true };
        host.Graph.Items["file-1"] = new GraphItem { Id = "file-1", Name = "a.txt", ParentId = "folder-1", Content = Encoding.UTF8.GetBytes("hello") };

        await host.StartAndMapAsync();
        var (delta, error) = await host.RequestDeltaAsync();

        Assert.Equal(ProviderError.Success, error.Error);
        Assert.Equal(GraphListener.RootId, host.SyncRootId);
        Assert.Equal(host.Graph.DriveWebUrl, host.DriveContext.RootUrl);
        Assert.Equal(DeltaType.Full, delta.DeltaType);
        Assert.Equal(GraphListener.DeltaToken, delta.DeltaToken);
        var file = Assert.Single(delta.DeltaNodes, n => n.Id == "file-1");
        // The listener reports file-1's parent path as /drives/drive-1/root:/Docs, and hello is 5
        // bytes.
        Assert.Equal("/Docs/a.txt", file.Path);
        Assert.Equal(NodeType.File, file.NodeType);
        Assert.Equal(5, file.Size);
        Assert.Equal("folder-1", file.ParentId);
        Assert.Equal(NodeType.Directory, Assert.Single(delta.DeltaNodes, n => n.Id == "folder-1").NodeType);
        var request = Assert.Single(host.Graph.RequestsMatching("GET", $"/v1.0/me/drives/{GraphListener.DriveId}/items/{GraphListener.RootId}/delta"));
        // The token from Policy reaches the listener as a Bearer header.
        Assert.Equal("Bearer test-token", request.Authorization);
    }

    [Fact]
    public async Task Upload_SendsUploadSessionAndChunkThenCommits()
    {
        using var host = new ProviderManagerHost();
        var existing = new GraphItem { Id = "file-1", Name = "a.txt", Content = Encoding.UTF8.GetBytes("old") };
        host.Graph.Items["file-1"] = existing;
        // Read before the upload, because the commit raises Version and so changes CTag.
        var expectedTag = existing.CTag;
        var content = Encoding.UTF8.GetBytes("new content");
        host.LocalFiles["local-1"] = content;
        await host.StartAndMapAsync();

        // The content is 11 bytes, under the 1 MB chunk size, so a single PUT carries all of it; 7
        // is the operation id awaited next.
        host.Manager.Upload(host.DriveContext, "file-1", "local-1", content.Length, expectedTag, "2024-05-06T07:08:09Z", 7);
        var (error, update) = await host.WaitUpdateAsync(7);

        Assert.Equal(ProviderError.Success, error.Error);
        var session = Assert.Single(host.Graph.RequestsMatching("POST", "/items/file-1/createUploadSession"));
        Assert.Equal(expectedTag, session.IfMatch);
        var chunk = Assert.Single(host.Graph.RequestsMatching("PUT", "/upload/file-1"));
        Assert.Equal(content, chunk.Body);
        // For 11 bytes this reads bytes 0-10/11.
        Assert.Equal($"bytes 0-{content.Length - 1}/{content.Length}", chunk.ContentRange);
        Assert.Single(host.Graph.RequestsMatching("POST", "/upload/file-1"));
        Assert.Equal(content, host.Graph.Items["file-1"].Content);
        // After the commit the item is at version 2, and the update carries that new tag.
        Assert.Equal(host.Graph.Items["file-1"].CTag, update.ContentTag);
        Assert.Equal(content.Length, update.Size);
        // The session url is dropped from the host cache once the commit succeeded.
        Assert.Empty(host.CacheValues);
    }

    [Fact]
    public async Task Delete_SendsDeleteWithContentTag()
    {
        using var host = new ProviderManagerHost();
        var item = new GraphItem { Id = "file-1", Name = "a.txt", Content = [1, 2, 3] };
        host.Graph.Items["file-1"] = item;
        await host.StartAndMapAsync();

        // The current CTag is expected back as the If-Match of the DELETE.
        host.Manager.Delete(host.DriveContext, NodeType.File, "file-1", item.CTag, 9);
        var (error, update) = await host.WaitUpdateAsync(9);

        Assert.Equal(ProviderError.Success, error.Error);
        Assert.True(update.Deleted);
        var delete = Assert.Single(host.Graph.RequestsMatching("DELETE", "/items/file-1"));
        Assert.Equal(item.CTag, delete.IfMatch);
        Assert.False(host.Graph.Items.ContainsKey("file-1"));
    }

    [Fact]
    public async Task Delete_OfNonEmptyFolderIsRefusedAsConflictWithoutDeleteRequest()
    {
        using var host = new ProviderManagerHost();
        host.Graph.Items["folder-1"] = new GraphItem { Id = "folder-1", Name = "Docs", IsFolder = true };
        host.Graph.Items["file-1"] = new GraphItem { Id = "file-1", Name = "a.txt", ParentId = "folder-1" };
        await host.StartAndMapAsync();

        // folder-1 holds one child and no content tag is passed; the test expects a conflict with
        // no DELETE reaching the listener.
        host.Manager.Delete(host.DriveContext, NodeType.Directory, "folder-1", null!, 10);
        var (error, _) = await host.WaitUpdateAsync(10);

        Assert.Equal(ProviderError.Conflict, error.Error);
        Assert.Empty(host.Graph.RequestsMatching("DELETE", "/items/folder-1"));
    }

    [Fact]
    public async Task Create_OverAnExistingFileGivesTheConflictingNode()
    {
        using var host = new ProviderManagerHost();
        var existing = new GraphItem { Id = "file-1", Name = "a.txt", Content = [1, 2, 3] };
        host.Graph.Items["file-1"] = existing;
        await host.StartAndMapAsync();

        // Creating /a.txt under the root clashes with file-1's name, so the listener answers the
        // children POST with 409.
        host.Manager.Create(host.DriveContext, NodeType.File, GraphListener.RootId, "/a.txt", "2024-05-06T07:08:09Z", 11);
        var (error, _) = await host.WaitUpdateAsync(11);

        Assert.Equal(ProviderError.Conflict, error.Error);
        var conflicting = host.ConflictingNodes[11];
        Assert.Equal("file-1", conflicting.Id);
        Assert.Equal(existing.CTag, conflicting.ContentTag);
    }

    [Fact]
    public async Task Create_OverAnExistingFileWithHashInItsNameGivesTheConflictingNode()
    {
        using var host = new ProviderManagerHost();
        host.Graph.Items["file-1"] = new GraphItem { Id = "file-1", Name = "a#1.txt", Content = [1, 2, 3] };
        await host.StartAndMapAsync();

        // A bare # would start a URI fragment and cut the name short; the listener unescapes the
        // path, so a#1.txt is found only if it arrives percent-encoded.
        host.Manager.Create(host.DriveContext, NodeType.File, GraphListener.RootId, "/a#1.txt", "2024-05-06T07:08:09Z", 12);
        var (error, _) = await host.WaitUpdateAsync(12);

        Assert.Equal(ProviderError.Conflict, error.Error);
        Assert.Equal("file-1", host.ConflictingNodes[12].Id);
    }

    [Fact]
    public async Task FindFiles_OfANameWithHashFindsThatFile()
    {
        using var host = new ProviderManagerHost();
        host.Graph.Items["file-1"] = new GraphItem { Id = "file-1", Name = "a#1.txt", Content = [1, 2, 3] };
        var found = new TaskCompletionSource<(List<Node> Children, ErrorResponse Error)>();
        // Set before mapping so the FindFiles result completes this source.
        host.Manager.FindFilesDelegate = (ctx, parentId, fileName, children, error) => found.TrySetResult((children, error));
        await host.StartAndMapAsync();

        host.Manager.FindFiles(host.DriveContext, GraphListener.RootId, "a#1.txt");
        var (children, error) = await found.Task.WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Equal(ProviderError.Success, error.Error);
        Assert.Equal("file-1", Assert.Single(children).Id);
    }

    [Fact]
    public async Task Pause_HasPausedTheManagerWhenItReturns()
    {
        using var host = new ProviderManagerHost();
        var paused = false;
        host.Manager.GlobalStatusDelegate = status => paused = status.Paused;
        await host.StartAndMapAsync();

        // Not awaited: the status delegate must already have run by the time Pause returns.
        host.Manager.Pause(new PeriodData { DurationSeconds = 60 });

        Assert.True(paused);
        // Resumed so the manager is not left paused when the host is disposed.
        host.Manager.Resume();
    }

    [Fact]
    public async Task Throttled_RequestIsRetriedAfterRetryAfter()
    {
        using var host = new ProviderManagerHost();
        host.Graph.RetryAfterSeconds = 1;
        await host.StartAndMapAsync();
        // Only the first request whose path contains /delta gets 429, with Retry-After set to 1.
        host.Graph.ThrottleNext("/delta", 1);

        var (delta, error) = await host.RequestDeltaAsync();

        Assert.Equal(ProviderError.Success, error.Error);
        var attempts = host.Graph.Requests.Where(r => r.PathAndQuery.Contains("/delta")).ToArray();
        // The throttled attempt, then its retry.
        Assert.Equal([429, 200], attempts.Select(a => a.Status));
        var wait = attempts[1].ReceivedUtc - attempts[0].ReceivedUtc;
        // One second from Retry-After, not the 2 s exponential fallback.
        Assert.InRange(wait, TimeSpan.FromSeconds(0.9), TimeSpan.FromSeconds(1.9));
        // Delta lists every item, so the root node is present even with nothing seeded.
        Assert.Contains(delta.DeltaNodes, n => n.Id == GraphListener.RootId);
    }

    [Fact]
    public async Task Telemetry_ResponseWithRetryAfterDateReachesTheCaller()
    {
        HttpTelemetryEvent? sent = null;
        // No listener here: the telemetry handler wraps a stub that always answers 503.
        var dispatcher = new HttpTelemetryDispatcher(new NullLogger()) { HttpTelemetryEventDelegate = e => sent = e };
        using var client = new HttpClient(new TelemetryHandler(dispatcher) { InnerHandler = new RetryAfterDateHandler() });
        var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/");
        // The context goes into the request options under the name of HttpInternalContext, with
        // fresh telemetry and retry contexts.
        request.Options.Set(new HttpRequestOptionsKey<HttpInternalContext>(nameof(HttpInternalContext)),
            new HttpInternalContext { TelemetryContext = new HttpTelemetryContext(), RetryContext = new HttpRetryContext() });

        // Retry-After in its HTTP-date form, two minutes ahead.
        using var response = await client.SendAsync(request);

        Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
        // Two minutes is 120 seconds; the lower bound allows for time that passes before the event
        // is built.
        Assert.InRange(sent!.RetryAfterInSeconds, 1, 120);
    }

    private sealed class RetryAfterDateHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var response = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { RequestMessage = request };
            response.Headers.RetryAfter = new RetryConditionHeaderValue(DateTimeOffset.UtcNow.AddMinutes(2));
            return Task.FromResult(response);
        }
    }

    /// <summary>
    /// Discards every message and allows no HTTP trace.
    /// </summary>
    private sealed class NullLogger : ILogger
    {
        public void Trace(CloudDriveContext cloudDriveContext, string text, string caller = null!, params object[] args) { }
        public void Debug(CloudDriveContext cloudDriveContext, string text, string caller = null!, params object[] args) { }
        public void Info(CloudDriveContext cloudDriveContext, string text, string caller = null!, params object[] args) { }
        public void Warning(CloudDriveContext cloudDriveContext, string text, string caller = null!, params object[] args) { }
        public void Error(CloudDriveContext cloudDriveContext, string text, string caller = null!, params object[] args) { }
        public bool IsHttpTraceAllowed() => false;
        public void HttpTrace(string requestId, string eventBody) { }
    }

    [Fact]
    public async Task Authenticate_FailureIsReportedToTheHost()
    {
        using var host = new ProviderManagerHost();
        host.Manager.Initialize();

        // No session was started for this application, so the manager has no provider for it.
        host.Manager.Authenticate("unknown-app", new AuthenticationData { Username = "u" });

        // ReportErrorDelegate gives no task to await, so the test polls every 20 ms for up to 10
        // seconds.
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (host.ReportedErrors.IsEmpty && DateTime.UtcNow < deadline) await Task.Delay(20);
        var (error, errorId) = Assert.Single(host.ReportedErrors);
        // The error id is the application id, an underscore and the error value as text.
        Assert.Equal($"unknown-app_{error}", errorId);
        Assert.NotEqual(ProviderError.Success, error);
    }
}
