/*
 * Runs the real notification service against a child process started from a shell script, with
 * Bifrost and the registry answered by proxies that match on member name. The constructor fixes
 * the reported OS version and writes that script where the wrapper looks for it. It points the
 * child at an inbox directory through an environment variable, then adds one recording endpoint.
 * Tests enable notifications, send pushes by moving JSON files into the inbox, and poll the
 * telemetry codes, Bifrost member names and endpoint calls until their expectations hold. Dispose
 * disables notifications before removing the temporary directory.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using PRIVERIO.Client.Notification.Factories;
using PRIVERIO.Client.Notification.Options;
using PRIVERIO.Client.Notification.Services;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIOClientNotification.Tests;

/// <summary>
/// Answers interface calls by member name (used for the Bifrost API and the registry).
/// </summary>
public class Answering : DispatchProxy
{
    /// <summary>
    /// Set by For right after creation, because DispatchProxy.Create needs a parameterless
    /// constructor and so cannot take the delegate.
    /// </summary>
    private Func<string, object?[]?, object?> _answer = null!;

    public static T For<T>(Func<string, object?[]?, object?> answer) where T : class
    {
        // Create builds a runtime type that implements T and derives from Answering, which is why
        // the cast on the next line succeeds.
        var proxy = Create<T, Answering>();
        ((Answering)(object)proxy)._answer = answer;
        return proxy;
    }

    /// <summary>
    /// The answer sees only the member name and arguments, so overloads sharing a name get the same
    /// reply. Its result must fit the called member's return type, for example a
    /// Task&lt;BifrostStatus&gt; for RegisterNotificationChannel.
    /// </summary>
    protected override object? Invoke(MethodInfo? method, object?[]? args) => _answer(method!.Name, args);
}

/// <summary>
/// A donor endpoint of one cloud resource that records what the notification handlers ask of it.
/// </summary>
public class RecordingEndpoint(string cloudResourceId) : IEndpoint
{
    /// <summary>
    /// A concurrent queue because handlers may call in from other threads; the first test compares
    /// its first four entries in order.
    /// </summary>
    public ConcurrentQueue<string> Calls { get; } = new();
    public string Id => "endpoint-1";
    public PriverioDriveType DriveType => PriverioDriveType.Undefined;
    public string CloudResourceId => cloudResourceId;
    public SubscriptionCapability SubscriptionCapability => SubscriptionCapability.Active;
    public bool IsActive => true;
    /// <summary>
    /// Never raised, so IsActive stays true for the whole test.
    /// </summary>
    public event EventHandler? ActiveStateChanged;

    /// <summary>
    /// The tested paths are expected not to subscribe the endpoint directly; a call here throws.
    /// </summary>
    public Task<CloudSubscriptionResult> Subscribe(string webHookUrl, TimeSpan duration, string clientData) => throw new NotSupportedException();
    public Task<bool> Unsubscribe(string subscriptionId) => throw new NotSupportedException();
    /// <summary>
    /// bool formats as "True" or "False", which is the exact text the test waits for.
    /// </summary>
    public Task RequestDelta(bool forced) { Calls.Enqueue($"delta forced={forced}"); return Task.CompletedTask; }
    /// <summary>
    /// TotalSeconds of a 300 s span formats as "300", giving "override 300s".
    /// </summary>
    public Task SetDeltaPeriodOverride(TimeSpan value) { Calls.Enqueue($"override {value.TotalSeconds}s"); return Task.CompletedTask; }
    public Task UnsetDeltaPeriodOverride() { Calls.Enqueue("unset override"); return Task.CompletedTask; }
}

public class OnlineConnectivity : IConnectivityHelper
{
    /// <summary>
    /// Never raised, so the service sees no connectivity change.
    /// </summary>
    public event NetworkChangeEventHandler? OnConnectivityChange;
    public void RegisterNetworklistManager() { }
    public void UnRegisterforNetworklistManager() { }
    public void CheckCurrentConnectivity() { }
}

public class RecordingTelemetry : IUITelemetry
{
    public ConcurrentQueue<int> WnsStatus { get; } = new();
    /// <summary>
    /// Keeps only each event's response code; the tests read 1 as the notification system being
    /// ready and 0 as the persistent error.
    /// </summary>
    public void SendUITelemetry(UITelemetryEvent uiTelemetryEvent) => WnsStatus.Enqueue(uiTelemetryEvent.ResponseCode);
}

public class NoRuntimeInstall : IRunTimeInstallerService
{
    public Task InstallRunTimeAsync(RuntimeType type) => Task.CompletedTask;
}

public sealed class PriverioNotificationServiceTests : IDisposable
{
    /// <summary>
    /// Used both as the endpoint's resource and inside the pushes (subject, clientState, resource),
    /// so a push can reach this endpoint.
    /// </summary>
    private const string CloudResourceId = "drives/b!abc/root";
    /// <summary>
    /// xUnit makes a new class instance per test, so each test gets its own directory, script and
    /// inbox.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("notif-").FullName;
    private readonly string _inbox;
    private readonly ConcurrentQueue<string> _bifrostCalls = new();
    private readonly RecordingTelemetry _telemetry = new();
    private readonly RecordingEndpoint _endpoint = new(CloudResourceId);
    private readonly PriverioNotificationService _service;

    public PriverioNotificationServiceTests()
    {
        // The wrapper refuses Windows builds below 19041; on Linux the kernel version stands in
        // its place (6.x.44 reads as build 44), so this process reports a Windows 10 build instead.
        typeof(Environment).GetField("s_osVersion", BindingFlags.NonPublic | BindingFlags.Static)!
            .SetValue(null, new OperatingSystem(PlatformID.Win32NT, new System.Version(10, 0, 19045, 0)));

        // The wrapper runs "<dir of WPFPath>\Notifications\PRIVERIO.Client.NotificationProcess.exe";
        // here that is one file name with a backslash in it, a script starting the stand-in.
        var standIn = Path.Combine(AppContext.BaseDirectory, "PRIVERIO.Client.NotificationProcess.dll");
        var script = Path.Combine(_dir, "Notifications\\PRIVERIO.Client.NotificationProcess.exe");
        // Falls back to whatever "dotnet" resolves to on PATH when the host path variable is
        // unset.
        var dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
        // exec replaces the shell, so the child's exit code reaches the wrapper unchanged; "$@"
        // passes the wrapper's arguments through.
        File.WriteAllText(script, $"#!/bin/sh\nexec \"{dotnet}\" \"{standIn}\" \"$@\"\n");
        // Without the execute bit the wrapper could not start the script.
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        _inbox = Directory.CreateDirectory(Path.Combine(_dir, "inbox")).FullName;
        // Set before any test enables notifications, so the child process inherits it.
        Environment.SetEnvironmentVariable("PRIVERIO_NOTIFY_STANDIN_INBOX", _inbox);

        var log = new Log();
        // Answers only GetStringValue("WPFPath"), with a path inside the test directory so the
        // wrapper finds the script beside it; every other call gets null.
        var registry = Answering.For<IRegistryKeyHelper>((name, args) =>
            name == nameof(IRegistryKeyHelper.GetStringValue) && (string)args![0]! == "WPFPath" ? Path.Combine(_dir, "PRIVERIO.Client.UI.exe") : null);
        var wrapper = new WnsNotifyClientWrapper(log, registry, new NoRuntimeInstall(), Options.Create(new WnsNotifyClientWrapperOptions()));

        var bifrost = Answering.For<IBifrostApiService>((name, args) =>
        {
            // The name is recorded before answering, so even a call that throws below is visible
            // to the tests.
            _bifrostCalls.Enqueue(name);
            // The subscription expires an hour out, well past the test's wait window; any member
            // not listed throws NotSupportedException naming it.
            return name switch
            {
                nameof(IBifrostApiService.RequestSubscription) => Task.FromResult(new BifrostResult<RequestSubscriptionResponse>(BifrostStatus.Success,
                    new RequestSubscriptionResponse { Subscription = new SubscriptionDetails { ExpiryTS = DateTime.UtcNow.AddHours(1) }, Placeholder = null })),
                nameof(IBifrostApiService.RegisterNotificationChannel) or nameof(IBifrostApiService.UnregisterNotificationChannel) => Task.FromResult(BifrostStatus.Success),
                _ => throw new NotSupportedException(name)
            };
        });

        // Every retry, timeout and check interval is ten minutes, far longer than the 15 s Until
        // allows (300 × 50 ms), so none fires during a test.
        var minutes = TimeSpan.FromMinutes(10);
        _service = new PriverioNotificationService(log, new Config(), bifrost, new NotifyApiService(log, wrapper), new HandlerFactory(),
            new OnlineConnectivity(), _telemetry,
            Options.Create(new NotificationSystemHandlerOptions { RetryDelayInterval = minutes, ChannelUrlTimeoutInterval = minutes }),
            Options.Create(new CloudResourceHandlerOptions { RetryDelayInterval = minutes }),
            Options.Create(new NotificationChannelHandlerOptions
            {
                SubscriptionExpiryCheckInterval = minutes, IdealSubscriptionTimeoutInterval = minutes, ConfirmationTimeoutInterval = minutes,
                HealthCheckInterval = minutes, AuthenticationFailureRetryDelay = minutes
            }),
            Options.Create(new PriverioEndpointHandlerOptions { MaximumOfflineWithoutDeltaInterval = minutes }));
        // The endpoint is added before any test enables notifications, so its cloud resource
        // already exists when the channel comes up.
        _service.AddEndpointItem(_endpoint, "https://notify.invalid/hook", TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(600),
            TimeSpan.FromSeconds(60), Guid.NewGuid(), Guid.NewGuid());
    }

    /// <summary>
    /// The stand-in sends each file dropped in its inbox as one push; moved in whole.
    /// </summary>
    private void Push(string json)
    {
        // Written outside the inbox and then moved, so the child only sees whole files; a dashless
        // GUID keeps names from colliding.
        var file = Path.Combine(_dir, Guid.NewGuid().ToString("N"));
        File.WriteAllText(file, json);
        File.Move(file, Path.Combine(_inbox, Path.GetFileName(file)));
    }

    /// <summary>
    /// The resource text is spliced into the array unquoted, so callers pass a JSON object. The 300
    /// s fallback period here is what the first test expects back as "override 300s".
    /// </summary>
    private static string Payload(string type, string resource) =>
        "{\"type\":\"" + type + "\",\"version\":\"1\",\"payload\":{\"notificationPeriod\":60,\"activeDeltaPeriod\":30,\"fallbackDeltaPeriod\":300,\"resources\":[" + resource + "]}}";

    private static async Task Until(Func<bool> condition, string what)
    {
        // Up to 300 checks 50 ms apart, about 15 s.
        for (var i = 0; i < 300 && !condition(); i++)
            await Task.Delay(50);
        // Checked once more after the loop, so a condition met on the last delay still passes; a
        // timeout names what was awaited.
        Assert.True(condition(), "timed out waiting for " + what);
    }

    [Fact]
    public async Task Enabled_channel_subscribes_the_added_endpoint_and_routes_a_drive_change_to_it()
    {
        // A fresh GUID is a valid app id, unlike in the persistent-error test.
        _service.EnableNotifications(Guid.NewGuid().ToString());

        // STARTUP from the process brings the system handler to WaitForEvents (WNS status 1), and
        // the endpoint's cloud resource asks Bifrost for a subscription on that channel.
        await Until(() => _telemetry.WnsStatus.Contains(1), "the notification system to be ready");
        await Until(() => _bifrostCalls.Contains(nameof(IBifrostApiService.RequestSubscription)), "the subscription request");

        // The backend's registration push confirms the subscription; the endpoint is then subscribed.
        Push(Payload("ChannelRegisteredEvent", $$"""{"source":"msGraph","subject":"{{CloudResourceId}}","resourceType":"driveItem"}"""));
        // The unforced delta shows the subscription took effect for this endpoint.
        await Until(() => _endpoint.Calls.Contains("delta forced=False"), "the subscribed endpoint's first delta");

        Push(Payload("DriveItemChangedEvent", $$"""
            {"subscriptionId":"3f2504e0-4f89-11d3-9a0c-0305e82c3301","clientState":"{{CloudResourceId}}","tenantId":"11111111-2222-3333-4444-555555555555",
             "resource":"{{CloudResourceId}}","changeType":"updated","subscriptionExpirationDateTime":"2030-01-01T00:00:00Z"}
            """));
        // The change push for the same resource should produce a forced delta.
        await Until(() => _endpoint.Calls.Contains("delta forced=True"), "the forced delta of the notification window");

        // Registration passed the fallback period (300 s) on; the startup one was 600 s.
        Assert.Equal(["override 300s", "delta forced=False", "override 300s", "delta forced=True"], _endpoint.Calls.ToArray()[..4]);
        // Status 0 marks the persistent error, so it must not appear in a successful run.
        Assert.DoesNotContain(0, _telemetry.WnsStatus);
    }

    [Fact]
    public async Task Process_exit_with_a_persistent_code_ends_in_persistent_error()
    {
        // 020 (and its stand-in) exits with 1000 when the app id is not a GUID (Linux keeps the low
        // byte, 232); the wrapper takes any code but 0 as persistent.
        _service.EnableNotifications("not-a-guid");

        await Until(() => _telemetry.WnsStatus.Contains(0), "the persistent error");
        // The system never reached its ready state.
        Assert.DoesNotContain(1, _telemetry.WnsStatus);
        // With the channel never ready, no subscription was requested.
        Assert.DoesNotContain(nameof(IBifrostApiService.RequestSubscription), _bifrostCalls);
    }

    public void Dispose()
    {
        // Disabling comes first, because the directory being deleted holds the script the child
        // was started from and its inbox.
        _service.DisableNotifications();
        // Cleared so no later test inherits this test's inbox path.
        Environment.SetEnvironmentVariable("PRIVERIO_NOTIFY_STANDIN_INBOX", null);
        // A failed delete only leaves the temporary directory behind; it does not fail the test.
        try { Directory.Delete(_dir, true); } catch (IOException) { }
    }
}
