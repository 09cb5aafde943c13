/*
 * Tests view models against the real Application, joined over the real gRPC link to an in-process
 * core from TestHost, plus plain unit tests of sign-in validation, activity progress text and
 * resource strings. Inert proxies fill every dependency the tested path does not drive and record
 * their calls for inspection. Core records pause and resume and streams whatever reports a test
 * writes into its channel. SpawnCore reports the test server's address when started, and
 * StartApplication builds the application and starts its core. Each linked test stops the link
 * before the host is disposed.
 */
using System.Reflection;
using System.Threading.Channels;
using Grpc.Core;
using Lanlalor.Priverio.Ui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.Common.UiHostLink;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Generated.Config;
using PRIVERIO.Link;
using PriverioLink.Tests;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Application = PRIVERIO.Client.DomainModel.Models.Application;
using ReportError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError;

namespace PRIVERIOClientViewModel.Tests;

/// <summary>
/// Stands in for a service the tested path never uses: calls are recorded and do nothing, tasks
/// complete at once, other results are default.
/// </summary>
public class Inert : DispatchProxy
{
    public List<(string Name, object?[] Args)> Calls { get; } = [];

    public static T Of<T>() where T : class => Create<T, Inert>();

    /// <summary>
    /// The cast only works on an object made by Of&lt;T&gt;.
    /// </summary>
    public static Inert Of(object proxy) => (Inert)proxy;

    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        // Locked because proxies can be called from link threads while a test reads Calls.
        lock (Calls)
            Calls.Add((method!.Name, args ?? []));
        // A void result is null and a Task is already completed. A Task<T> completes with
        // default(T), made by Activator for value types and null otherwise; other value types get
        // their default, and references get null. Task<bool>, for example, completes with false.
        var type = method.ReturnType;
        if (type == typeof(void))
            return null;
        if (type == typeof(Task))
            return Task.CompletedTask;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
        {
            var result = type.GetGenericArguments()[0];
            // FromResult is made generic through reflection because the result type is only known
            // at run time.
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(result)
                .Invoke(null, [result.IsValueType ? Activator.CreateInstance(result) : null]);
        }
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }
}

public class ViewModelTests
{
    /// <summary>
    /// One limit shared by every wait in these tests.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>The core's side of the link: records pause/resume and streams the reports given.</summary>
    private sealed class Core : InterfaceLink.InterfaceLinkBase
    {
        /// <summary>
        /// Continuations run asynchronously so awaiting test code does not run inline on the gRPC
        /// handler; TrySetResult keeps only the first pause.
        /// </summary>
        public TaskCompletionSource<PauseRequest> Paused { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public TaskCompletionSource Resumed { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        /// <summary>
        /// Unbounded, so a test's writes never wait on the stream.
        /// </summary>
        public Channel<ReportsResponse> ToSend { get; } = Channel.CreateUnbounded<ReportsResponse>();

        // The client logs its version here once the core is reached.
        public override Task<EmptyReply> OnLog(LogRequest request, ServerCallContext context) => Task.FromResult(new EmptyReply());

        public override Task<EmptyReply> OnPause(PauseRequest request, ServerCallContext context)
        {
            Paused.TrySetResult(request);
            return Task.FromResult(new EmptyReply());
        }

        public override Task<EmptyReply> OnResume(ResumeRequest request, ServerCallContext context)
        {
            Resumed.TrySetResult();
            return Task.FromResult(new EmptyReply());
        }

        public override async Task Reports(ReportsRequest request, IServerStreamWriter<ReportsResponse> responseStream, ServerCallContext context)
        {
            try
            {
                // The writer is never completed, so the stream lasts until the call is cancelled;
                // the cancellation is swallowed so it ends quietly when the client stops.
                await foreach (var report in ToSend.Reader.ReadAllAsync(context.CancellationToken))
                    await responseStream.WriteAsync(report);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }

    /// <summary>Spawning the core reports the test server's address, as the real spawn service reports the core's.</summary>
    private sealed class SpawnCore(string host) : ISpawnCoreService
    {
        /// <summary>
        /// Never raised here.
        /// </summary>
        public event EventHandler<int>? OnCoreExit;
        public event EventHandler<string>? OnGrpcHostDetected;
        public event EventHandler? OnDevelopmentMode;

        public Task Start()
        {
            // Raised synchronously, before Start returns.
            OnGrpcHostDetected?.Invoke(this, host);
            return Task.CompletedTask;
        }

        public Task Stop() => Task.CompletedTask;
        public bool IsRunning() => false;
        public bool IsDevelopmentMode() => false;
        public CoreProcessInfo TryGetPriverioCoreHostInfo() => null!;
    }

    /// <summary>The real Application joined to the test core over the real link, as App.xaml.cs builds it.</summary>
    private static async Task<Application> StartApplication(TestHost host)
    {
        var log = new Log();
        // These services are handed to Application as its service provider; every one except the
        // version options is an Inert proxy.
        var services = new ServiceCollection()
            .AddSingleton(Inert.Of<IRegistryKeyHelper>())
            .AddSingleton(Options.Create(new PriverioVersionOptions()))
            .AddSingleton(Inert.Of<IOperationStatusService>())
            .AddSingleton(Inert.Of<IConfigGeneratorService>())
            .AddSingleton(Inert.Of<ITelemetryService>())
            .AddSingleton(Inert.Of<IProviderTelemetry>())
            .BuildServiceProvider();
        var application = new Application(
            Inert.Of<IConfig>(), log, Inert.Of<PRIVERIO.Client.Common.Interfaces.IApplicationPaths>(),
            new PriverioLinkGrpc(new PriverioLinkListener(log)), new UiHostLinkGrpc(new UiHostLinkListener(log)),
            new SpawnCore(host.Address), Inert.Of<IBifrostApiService>(), Inert.Of<IPolicyService>(),
            Inert.Of<IConnectivityHelper>(), Inert.Of<ILicenceService>(), services, new ProxyWrapper());
        await application.Core.StartCore();
        return application;
    }

    private static async Task Until(Func<bool> condition)
    {
        var end = DateTime.UtcNow + Wait;
        // Polls every 20 ms and fails once the 10 s deadline has passed.
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            await Task.Delay(20);
        }
    }

    /// <summary>
    /// Context comes from the id, so "sync" gives "sync.txt", which the tracker test checks; the
    /// origin defaults to Global.
    /// </summary>
    private static ReportsResponse Error(string id, ReportError.Types.ErrorType type, ReportError.Types.OriginType origin = ReportError.Types.OriginType.Global) =>
        new() { Error = new ReportError { ErrorId = id, Error = type, Origin = origin, OriginId = "core", Context = id + ".txt" } };

    [Fact]
    public async Task Pause_SendsTheDurationToTheCore_AndZeroResumes()
    {
        var core = new Core();
        await using var host = await TestHost.Start(core);
        var application = await StartApplication(host);
        var viewModel = new ApplicationStateViewModel(application);

        await viewModel.Pause(24);
        // 24 seconds is expected to reach the core unchanged as DurationSeconds.
        Assert.Equal(24u, (await core.Paused.Task.WaitAsync(Wait)).DurationSeconds);

        // A zero duration resumes instead of pausing.
        await viewModel.Pause(0);
        await core.Resumed.Task.WaitAsync(Wait);
        // Stopping the link cancels the Reports stream before the host is disposed.
        await application.Core.PriverioLink.Stop();
    }

    [Fact]
    public async Task ErrorTracker_TurnsCoreErrorReportsIntoEntriesAndNotifications()
    {
        var core = new Core();
        await using var host = await TestHost.Start(core);
        var application = await StartApplication(host);
        var tracker = new ErrorTrackerViewModel(application);
        var notified = new List<ErrorDetails>();
        tracker.ErrorNotifications += (_, e) => { lock (notified) notified.Add(e); };

        // A sync error is listed; a slow read is only notified and dropped from the map; a
        // drive-level error is not the application's to list.
        await core.ToSend.Writer.WriteAsync(Error("sync", ReportError.Types.ErrorType.SyncError));
        await core.ToSend.Writer.WriteAsync(Error("slow", ReportError.Types.ErrorType.SlowRead));
        await core.ToSend.Writer.WriteAsync(Error("drive", ReportError.Types.ErrorType.SyncError, ReportError.Types.OriginType.Drive));
        await core.ToSend.Writer.WriteAsync(Error("auth", ReportError.Types.ErrorType.AuthenticationFailure));
        // Waiting for two entries, sync and auth; the slow read and the drive error add none.
        await Until(() => tracker.ErrorStates.Count == 2);

        // Entries keep the order the reports were sent in.
        Assert.Equal(["sync", "auth"], tracker.ErrorStates.Select(e => e.Id));
        Assert.Equal([ErrorType.FileSyncError, ErrorType.ProviderAuthenticationFailure], tracker.ErrorStates.Select(e => e.Type));
        Assert.Equal("sync.txt", tracker.ErrorStates[0].Context);
        Assert.True(tracker.HasErrorStateWithType(ErrorType.FileSyncError));
        lock (notified)
            Assert.Equal(ErrorType.FileSlowRead, Assert.Single(notified).Type);
        // The slow read was notified but is not kept in the application's error map.
        Assert.False(application.ErrorMap.TryGetError("slow", out _));
        Assert.False(tracker.HasErrorStateWithId("drive"));

        // Resolving "sync" leaves only "auth".
        await core.ToSend.Writer.WriteAsync(new ReportsResponse { ErrorResolved = new() { ErrorId = "sync" } });
        await Until(() => tracker.ErrorStates.Count == 1);
        Assert.False(tracker.HasErrorStateWithId("sync"));
        await application.Core.PriverioLink.Stop();
    }

    [Theory]
    [InlineData("user@example.com", true)]
    [InlineData("first.last@sub.example.co.uk", true)]
    [InlineData("", false)]
    [InlineData("user", false)]
    [InlineData("user@example", false)]
    [InlineData("user name@example.com", false)]
    [InlineData("user@@example.com", false)]
    public void SignIn_PassesOnlyAWellFormedEmail(string email, bool valid)
    {
        // The proxy records SetUsername calls, so the test can see whether the email was passed
        // on.
        var application = Inert.Of<IApplication>();
        var viewModel = new SignInViewModel(Inert.Of<IConfig>(), application);

        Assert.Equal(valid, viewModel.SetEmailIfValid(email));

        // A valid email must reach SetUsername exactly once with the same text; an invalid one,
        // such as "user@example", must not reach it at all.
        var calls = Inert.Of(application).Calls.Where(c => c.Name == nameof(IApplication.SetUsername)).ToList();
        if (valid)
            Assert.Equal(email, Assert.Single(calls).Args[0]);
        else
            Assert.Empty(calls);
    }

    [Fact]
    public void FailedTransfer_ProgressTextHoldsNoPlaceholder()
    {
        var failed = new ActivityHistory { Type = ActivityType.Uploading, State = ActivityState.Aborted };

        // The expected text shows no format placeholder left in the string.
        Assert.Equal("Uploading - Failed", failed.ProgressText);
    }

    [Fact]
    public void Resource_ReturnsTheTextOfEveryKey()
    {
        Assert.Equal("Cancel", Resource.Common_Cancel);
        // The resource is a format string with one placeholder, so 3 gives "3 conflicts".
        Assert.Equal("3 conflicts", string.Format(Resource.AppStatus_ConflictsCount, 3));
        Assert.Equal("a.txt and b.txt", "a.txt" + Resource.IssueResolver_And + "b.txt");

        var keys = typeof(Resource).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToList();
        // Pinned at 334 public static string properties, so adding or removing a key means
        // updating this count.
        Assert.Equal(334, keys.Count);
        // The key name is the failure message, so an empty entry is named.
        Assert.All(keys, key => Assert.False(string.IsNullOrEmpty((string?)key.GetValue(null)), key.Name));
    }
}
