/*
 * Tests OperationStatusService over the real PollingService and both state handlers, with Bifrost
 * answered by a proxy that serves queued poll results. Build wires the service and appends each
 * raised event to a locked list. Each test queues answers and starts the service, which per the
 * first test polls once inside StartAsync. Later polls come either from a short timer delay or
 * from direct PollAsync calls made with an hour-long delay. After stopping, the test compares the
 * recorded event order, dropping notification events where only the operation level matters.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.OperationalStatus.Handlers;
using PRIVERIO.Client.OperationalStatus.Services;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIOClientOperationalStatus.Tests;

/// <summary>
/// The polling source: an IBifrostApiService whose PollOperationStatus hands out queued answers
/// (the last one repeats); every other member is unused here.
/// </summary>
public class PollingSource : DispatchProxy
{
    private readonly ConcurrentQueue<BifrostResult<PollingOperationLevelResponse>> _answers = new();
    /// <summary>
    /// Holds the most recent answer, so once the queue is empty every later poll repeats it.
    /// </summary>
    private BifrostResult<PollingOperationLevelResponse>? _last;

    public static (IBifrostApiService Api, PollingSource Source) Create()
    {
        var api = Create<IBifrostApiService, PollingSource>();
        return (api, (PollingSource)(object)api);
    }

    /// <summary>
    /// By default an answer has no lag, has notifications on and succeeds.
    /// </summary>
    public void Answer(OperationLevelEnum level, TimeSpan lag = default, bool notifications = true, BifrostStatus status = BifrostStatus.Success) =>
        _answers.Enqueue(new(status, new PollingOperationLevelResponse { OperationLevel = level, MaxLagTime = lag, HasNotificationsEnabled = notifications }));

    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        // Only polling is served; any other member throws.
        if (method!.Name != nameof(IBifrostApiService.PollOperationStatus))
            throw new NotSupportedException(method.Name);
        if (_answers.TryDequeue(out var next))
            _last = next;
        return Task.FromResult(_last!);
    }
}

public class OperationStatusServiceTests
{
    /// <summary>
    /// Only passed to StartAsync; the proxy ignores all arguments.
    /// </summary>
    private static readonly Guid Tenancy = Guid.NewGuid();
    private static readonly Guid Application = Guid.NewGuid();

    private static (OperationStatusService Service, PollingService Polling, List<string> Events) Build(IBifrostApiService api, TimeSpan pollingDelay)
    {
        var log = new Log();
        // The same PollingService goes to the service and both handlers, so all of them act on the
        // same poll results.
        var polling = new PollingService(api, Options.Create(new PollingServiceOptions { PollingDelay = pollingDelay }), log);
        var service = new OperationStatusService(polling,
            new OperationalLevelStateHandler(polling, log),
            new HasNotificationStateHandler(polling, log), log);
        var events = new List<string>();
        // Handlers lock because a timer poll can raise events on another thread.
        service.OperationLevelSuspend += (_, _) => { lock (events) events.Add("suspend"); };
        service.OperationLevelNormal += (_, _) => { lock (events) events.Add("normal"); };
        service.HasNotificationsEnabled += (_, _) => { lock (events) events.Add("notifications on"); };
        service.HasNotificationsDisabled += (_, _) => { lock (events) events.Add("notifications off"); };
        return (service, polling, events);
    }

    /// <summary>
    /// Copies under the same lock the handlers use, so a read never races an append.
    /// </summary>
    private static string[] Snapshot(List<string> events) { lock (events) return events.ToArray(); }

    private static async Task WaitFor(Func<bool> condition)
    {
        // Gives up silently after 100 × 50 ms = 5 s; the assertion that follows reports the
        // failure.
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(50);
    }

    [Fact]
    public async Task Polls_suspended_then_normal_raise_suspend_then_normal()
    {
        var (api, source) = PollingSource.Create();
        source.Answer(OperationLevelEnum.Suspended);
        source.Answer(OperationLevelEnum.Normal);
        // A 100 ms delay makes the timer's poll arrive quickly; it takes Normal, which then
        // repeats.
        var (service, _, events) = Build(api, TimeSpan.FromMilliseconds(100));

        await service.StartAsync(Tenancy, Application);
        // The first poll runs inside StartAsync; the second comes from the polling timer.
        Assert.Contains("suspend", Snapshot(events));
        await WaitFor(() => Snapshot(events).Contains("normal"));
        // Stopped before the assertion, so no further poll can add events.
        service.Stop();

        Assert.Equal(new[] { "suspend", "normal" }, Snapshot(events).Where(e => !e.StartsWith("notifications")));
    }

    [Fact]
    public async Task Override_refuses_suspension_until_disabled_then_repoll_applies_it()
    {
        var (api, source) = PollingSource.Create();
        source.Answer(OperationLevelEnum.Suspended);
        // An hour-long delay keeps the timer quiet, so only the explicit polls run.
        var (service, polling, events) = Build(api, TimeSpan.FromHours(1));

        await service.StartAsync(Tenancy, Application);
        // The test expects enabling the override to raise normal; the explicit poll then repeats
        // Suspended, which the override must not apply.
        service.EnableOperationalLevelOverride();
        await polling.PollAsync();
        // Disabling is expected to reapply the last polled Suspended, giving the final suspend.
        service.DisableOperationalLevelOverride();
        service.Stop();

        Assert.Equal(new[] { "suspend", "normal", "suspend" }, Snapshot(events).Where(e => !e.StartsWith("notifications")));
    }

    [Fact]
    public async Task Suspension_cancels_a_pending_delayed_return_to_normal()
    {
        var (api, source) = PollingSource.Create();
        source.Answer(OperationLevelEnum.Suspended);
        // Normal with a 300 ms lag starts a delayed return to normal rather than an immediate one.
        source.Answer(OperationLevelEnum.Normal, lag: TimeSpan.FromMilliseconds(300));
        source.Answer(OperationLevelEnum.Suspended);
        var (service, polling, events) = Build(api, TimeSpan.FromHours(1));

        await service.StartAsync(Tenancy, Application);
        await polling.PollAsync();
        // This poll's Suspended arrives inside the 300 ms window and must cancel the pending
        // return.
        await polling.PollAsync();
        // Twice the lag, so an uncancelled return would have fired by now; the repeated suspension
        // raises nothing new.
        await Task.Delay(600);
        service.Stop();

        Assert.Equal(new[] { "suspend" }, Snapshot(events).Where(e => !e.StartsWith("notifications")));
    }

    [Fact]
    public async Task Notification_flag_events_fire_on_changes_only_and_failed_polls_change_nothing()
    {
        var (api, source) = PollingSource.Create();
        source.Answer(OperationLevelEnum.Normal, notifications: true);
        source.Answer(OperationLevelEnum.Normal, notifications: true);
        source.Answer(OperationLevelEnum.Suspended, notifications: false, status: BifrostStatus.UnknownError);
        source.Answer(OperationLevelEnum.Normal, notifications: false);
        var (service, polling, events) = Build(api, TimeSpan.FromHours(1));

        await service.StartAsync(Tenancy, Application);
        // Polls two, three and four. Poll two repeats Normal with notifications on and changes
        // nothing. Poll three fails with UnknownError, so its Suspended and notifications-off are
        // ignored. Poll four turns notifications off while the level stays normal.
        for (var i = 0; i < 3; i++)
            await polling.PollAsync();
        service.Stop();

        // Only the first poll's two events and poll four's change are expected.
        Assert.Equal(new[] { "normal", "notifications on", "notifications off" }, Snapshot(events));
    }
}
