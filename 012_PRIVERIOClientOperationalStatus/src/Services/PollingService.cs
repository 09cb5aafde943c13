/*
 * Fetches operation status from the API service on a fixed interval and publishes the operation
 * level and notifications setting as events. Only one poll runs at a time, because concurrent
 * callers share the in-flight task chosen under a lock. A Suspended level is published at once,
 * and so is any level when the response's lag time is zero. Any other level is published as Normal
 * after a random delay below the lag time, and an immediate publication before then cancels it.
 * Polls do nothing until StartAsync has supplied non-empty ids.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Extensions.Options;
using System.Timers;
using Timer = System.Timers.Timer;

namespace PRIVERIO.Client.OperationalStatus.Services;

public class PollingService : IPollingService
{
    private readonly IBifrostApiService _bifrostApiService;
    private readonly ILog _logger;
    private readonly PollingServiceOptions _options;
    /// <summary>
    /// Calls PollAsync every PollingDelay milliseconds from the end of StartAsync until Stop.
    /// </summary>
    private readonly Timer _pollingIntervalTimer;
    /// <summary>
    /// One-shot timer whose interval is set each time it starts; when it elapses, Normal is
    /// published.
    /// </summary>
    private readonly Timer _delayNormalState;
    private readonly Random _randomNumberGenerator = new();
    private readonly object _lockObject = new();

    private Guid _tenancyId = Guid.Empty;
    private Guid _applicationId = Guid.Empty;
    /// <summary>
    /// The poll in flight, shared so overlapping calls await the same request.
    /// </summary>
    private Task? _pollTask;

    public event EventHandler<OperationLevelEnum>? OperationLevelPoll;
    public event EventHandler<NotificationsEnabledEnum>? NotificationsEnabledPoll;

    public PollingService(IBifrostApiService bifrostApiService, IOptions<PollingServiceOptions> options, ILog logger)
    {
        _bifrostApiService = bifrostApiService;
        _options = options.Value;
        _logger = new LogWithContext(logger, new LogContext { Category = "Operational" });

        _pollingIntervalTimer = new Timer(_options.PollingDelay) { AutoReset = true };
        _pollingIntervalTimer.Elapsed += OnPollingIntervalTimerElapsed;

        _delayNormalState = new Timer { AutoReset = false };
        _delayNormalState.Elapsed += OnDelayNormalStateElapsed;
    }

    private void OnDelayNormalStateElapsed(object? sender, ElapsedEventArgs e)
    {
        OnOperationLevelPoll(OperationLevelEnum.Normal);
    }

    private void OnPollingIntervalTimerElapsed(object? sender, ElapsedEventArgs e)
    {
        PollAsync();
    }

    public async Task PollAsync()
    {
        // The lock only guards choosing or starting the task; awaiting happens outside it because
        // C# does not allow await inside a lock.
        lock (_lockObject)
        {
            // Empty ids mean StartAsync has not run yet, so the call returns without polling.
            if (_tenancyId == Guid.Empty || _applicationId == Guid.Empty)
            {
                _logger.WriteDebug("PollingService not setup, call PollingService.Start with valid parameters.");
                return;
            }

            // Example: a timer tick during a slow first poll finds the task unfinished and awaits
            // it instead of sending a second request.
            if (_pollTask is null || _pollTask.IsCompleted)
            {
                _pollTask = PollInternalAsync();
            }
        }

        await _pollTask;
    }

    private async Task PollInternalAsync()
    {
        var result = await _bifrostApiService.PollOperationStatus(_tenancyId, _applicationId);

        // A failed or empty response publishes nothing, so the handlers keep their current state.
        if (result.ResponseStatus != BifrostStatus.Success || result.Result is null)
        {
            _logger.WriteError($"PollingService polling failed, BifrostStatus: {result.ResponseStatus}");
            return;
        }

        var response = result.Result;

        _logger.WriteDebug($"PollingService polling successful, OperationLevel: {response.OperationLevel}, MaxLagTime: {response.MaxLagTime}, HasNotificationsEnabled: {response.HasNotificationsEnabled}");

        // Separate try blocks let the notifications setting still be published when processing the
        // level, including its subscribers, throws.
        try
        {
            ProcessOperationalLevelResponse(response.OperationLevel, response.MaxLagTime);
        }
        catch (Exception ex)
        {
            _logger.WriteError("PollingService process operational level response error, " + ex.Message);
        }

        try
        {
            ProcessNotificationsEnabledResponse(response.HasNotificationsEnabled);
        }
        catch (Exception ex)
        {
            _logger.WriteError("PollingService process notifications enabled response error, " + ex.Message);
        }
    }

    private void ProcessOperationalLevelResponse(OperationLevelEnum operationalLevel, TimeSpan lagTime)
    {
        if (operationalLevel == OperationLevelEnum.Suspended)
        {
            OnOperationLevelPoll(operationalLevel);
            return;
        }

        if (lagTime == TimeSpan.Zero)
        {
            OnOperationLevelPoll(operationalLevel);
            return;
        }

        // A delay already running is left alone, so repeated polls do not push the Normal
        // publication further back.
        if (_delayNormalState.Enabled)
        {
            return;
        }

        // Next excludes its upper bound: a 5000 ms lag gives a delay from 1 to 4999 ms. A lag of 1
        // ms always gives 1, and a lag under 1 ms casts to 0 so Next throws, which
        // PollInternalAsync catches and logs.
        var delayTime = _randomNumberGenerator.Next(1, (int)lagTime.TotalMilliseconds);
        _delayNormalState.Interval = TimeSpan.FromMilliseconds(delayTime).TotalMilliseconds;
        _delayNormalState.Start();
    }

    private void ProcessNotificationsEnabledResponse(bool notificationsEnabled)
    {
        OnNotificationsEnabled(notificationsEnabled ? NotificationsEnabledEnum.Enabled : NotificationsEnabledEnum.Disabled);
    }

    private void OnOperationLevelPoll(OperationLevelEnum newOperationLevel)
    {
        // Stopping the delay timer here means any immediate publication cancels a pending delayed
        // Normal.
        _delayNormalState.Stop();
        OperationLevelPoll?.Invoke(this, newOperationLevel);
    }

    private void OnNotificationsEnabled(NotificationsEnabledEnum notificationsEnabled)
    {
        NotificationsEnabledPoll?.Invoke(this, notificationsEnabled);
    }

    /// <summary>
    /// The ids are stored before polling because PollAsync skips work while either is empty; the
    /// interval timer starts only after the first poll finishes.
    /// </summary>
    public async Task StartAsync(Guid tenancyId, Guid applicationId)
    {
        _logger.WriteDebug("PollingService.Start called");
        _tenancyId = tenancyId;
        _applicationId = applicationId;
        await PollAsync();
        _pollingIntervalTimer.Start();
    }

    /// <summary>
    /// The ids are kept, so a later PollAsync, such as one from DisableOverride, still polls.
    /// </summary>
    public void Stop()
    {
        _logger.WriteDebug("PollingService.Stop called");
        _delayNormalState.Stop();
        _pollingIntervalTimer.Stop();
    }
}
