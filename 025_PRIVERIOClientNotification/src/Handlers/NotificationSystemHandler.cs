/*
 * Drives a single push-notification channel through a Stateless state machine. Activate stores the
 * app id and fires SystemIsRequired, which enters Active and falls through Active_Channel into
 * Active_Channel_Create. That entry action registers with the notify service and arms a URL
 * timeout. The service's channel-URL event then moves the machine to Active_Channel_WaitForEvents,
 * which raises ReadyEvent(true). Temporary errors lead to Active_Retry_Delay, whose timer
 * re-enters Active_Channel to register again. Persistent errors or the URL timeout end in
 * PersistentError, and leaving Active_Channel unregisters the channel and clears Id.
 * Channel-registered and drive-changed notifications from the service are relayed as events in any
 * state.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.CommonServices.Models.NotifyModel;
using PRIVERIO.Client.Notification.CustomEventArgs;
using PRIVERIO.Client.Notification.Enums;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;
using Stateless;

namespace PRIVERIO.Client.Notification.Handlers;

public class NotificationSystemHandler : INotificationSystemHandler
{
    private readonly ILog _logger;
    private readonly INotifyApiService _notifyApiService;
    /// <summary>
    /// Empty means not activated. It is read and written only under _lockObject, because Activate,
    /// Deactivate and the Create entry action can run on different threads.
    /// </summary>
    private string _welteRiaNotifyAppId = string.Empty;
    private readonly object _lockObject = new();
    /// <summary>
    /// A binary semaphore is used rather than lock because the guarded section awaits FireAsync,
    /// which a lock statement cannot contain.
    /// </summary>
    private readonly SemaphoreSlim _fireLock = new(1, 1);
    /// <summary>
    /// One-shot timer started on entry to Active_RetryDelay and stopped on exit; its elapse fires
    /// RetryDelayCompleted.
    /// </summary>
    private readonly System.Timers.Timer _retryDelayTimer;
    private readonly TimeSpan _retryDelay;
    /// <summary>
    /// One-shot timer that bounds how long Active_Channel_Create waits for the channel URL; if it
    /// elapses, the handler goes to PersistentError.
    /// </summary>
    private readonly System.Timers.Timer _channelUrlTimeoutTimer;
    private readonly TimeSpan _channelUrlTimeout;

    /// <summary>
    /// PersistentError has no permitted triggers, not even SystemIsNotRequired. Once entered, every
    /// later trigger is only logged as unhandled and the instance stays there.
    /// </summary>
    private readonly StateMachine<NotificationSystemHandlerState, NotificationSystemHandlerTrigger> _stateMachine;

    public event EventHandler<bool>? ReadyEvent;
    public event EventHandler? PersistentErrorEvent;
    public event EventHandler<DriveChangedEvent>? DriveChangedEvent;
    public event EventHandler<ChannelRegisteredEvent>? ChannelRegisteredEvent;

    public string Id { get; private set; } = string.Empty;
    /// <summary>
    /// True only while Active_Channel_WaitForEvents is occupied, since only that state's entry and
    /// exit actions set it.
    /// </summary>
    public bool IsReady { get; private set; }

    public NotificationSystemHandler(ILog logger, INotifyApiService notifyApiService, NotificationSystemHandlerOptions options)
    {
        _retryDelay = options.RetryDelayInterval;
        _channelUrlTimeout = options.ChannelUrlTimeoutInterval;
        // Every log line from this instance carries the Notification category and the NotifySystem
        // id.
        _logger = new LogWithContext(logger, new LogContext {Category = "Notification", Id = "NotifySystem"});
        _notifyApiService = notifyApiService;
        // Service callbacks can arrive on the service's threads, so every callback that changes
        // state goes through FireSerializedAsync.
        _notifyApiService.NotifyChannelUrlReceived += NotifyChannelUrlReceived;
        _notifyApiService.NotifyProcessTemporaryError += NotifyProcessTemporaryError;
        _notifyApiService.NotifyProcessPersistentError += NotifyProcessPersistentError;
        _notifyApiService.NotificationParsingError += NotificationParsingError;
        _notifyApiService.NotificationChannelRegisteredReceived += NotificationChannelRegisteredReceived;
        _notifyApiService.NotificationDriveItemChangedReceived += NotificationDriveItemChangedReceived;
        
        _stateMachine = new StateMachine<NotificationSystemHandlerState, NotificationSystemHandlerTrigger>(NotificationSystemHandlerState.Idle);

        // Both hooks only log. An unhandled trigger, such as RegistrationIsSuccessful arriving in
        // Active_RetryDelay, is dropped instead of making Stateless throw as it does by default.
        _stateMachine.OnTransitioned(OnTransitioned);
        _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

        // Idle state handling
        _stateMachine.Configure(NotificationSystemHandlerState.Idle)
            .Permit(NotificationSystemHandlerTrigger.SystemIsRequired, NotificationSystemHandlerState.Active)
            .Permit(NotificationSystemHandlerTrigger.PersistentErrorOccurred, NotificationSystemHandlerState.PersistentError);
        
        // Active state handling
        _stateMachine.Configure(NotificationSystemHandlerState.Active)
            .InitialTransition(NotificationSystemHandlerState.Active_Channel)
            .Permit(NotificationSystemHandlerTrigger.SystemIsNotRequired, NotificationSystemHandlerState.Idle);

        // Active channel state handling
        _stateMachine.Configure(NotificationSystemHandlerState.Active_Channel)
            .SubstateOf(NotificationSystemHandlerState.Active)
            .OnExit(OnExitActive_Channel)
            .InitialTransition(NotificationSystemHandlerState.Active_Channel_Create);

        // Entry registers the channel. It is left only by RegistrationIsSuccessful, a temporary
        // error into the retry delay, a persistent error, or SystemIsNotRequired inherited from
        // Active.
        _stateMachine.Configure(NotificationSystemHandlerState.Active_Channel_Create)
            .SubstateOf(NotificationSystemHandlerState.Active_Channel)
            .OnEntryAsync(OnEnterActive_Channel_CreateAsync)
            .OnExit(OnExitActive_Channel_Create)
            .Permit(NotificationSystemHandlerTrigger.RegistrationIsSuccessful, NotificationSystemHandlerState.Active_Channel_WaitForEvents)
            .Permit(NotificationSystemHandlerTrigger.TemporaryErrorOccurred, NotificationSystemHandlerState.Active_RetryDelay)
            .Permit(NotificationSystemHandlerTrigger.PersistentErrorOccurred, NotificationSystemHandlerState.PersistentError);

        // Leaving this ready state through a temporary error also exits Active_Channel. The order
        // is: ready false, then unregister, then start the retry timer.
        _stateMachine.Configure(NotificationSystemHandlerState.Active_Channel_WaitForEvents)
            .SubstateOf(NotificationSystemHandlerState.Active_Channel)
            .OnEntry(OnEnterActive_Channel_WaitForEvents)
            .OnExit(OnExitActive_Channel_WaitForEvents)
            .Permit(NotificationSystemHandlerTrigger.TemporaryErrorOccurred, NotificationSystemHandlerState.Active_RetryDelay)
            .Permit(NotificationSystemHandlerTrigger.PersistentErrorOccurred, NotificationSystemHandlerState.PersistentError);

        // Active retry delay state handling
        _stateMachine.Configure(NotificationSystemHandlerState.Active_RetryDelay)
            .SubstateOf(NotificationSystemHandlerState.Active)
            .OnEntry(OnEnterActive_RetryDelay)
            .OnExit(OnExitActive_RetryDelay)
            .Permit(NotificationSystemHandlerTrigger.RetryDelayCompleted, NotificationSystemHandlerState.Active_Channel)
            .Ignore(NotificationSystemHandlerTrigger.TemporaryErrorOccurred)
            .Ignore(NotificationSystemHandlerTrigger.PersistentErrorOccurred);

        // Persistent error state handling
        _stateMachine.Configure(NotificationSystemHandlerState.PersistentError)
            .OnEntry(OnEnterPersistentError);

        // Both intervals come from options, and System.Timers.Timer throws for a zero or negative
        // interval. For example, with a RetryDelayInterval of 30 s, a temporary error at t=0 leads
        // to re-registration at about t=30 s.
        _retryDelayTimer = new System.Timers.Timer(_retryDelay)
        {
            AutoReset = false
        };
        _retryDelayTimer.Elapsed += OnRetryDelayTimerElapsed;

        _channelUrlTimeoutTimer = new System.Timers.Timer(_channelUrlTimeout)
        {
            AutoReset = false
        };
        _channelUrlTimeoutTimer.Elapsed += OnChannelUrlTimeoutTimerElapsed;
    }

    /// <summary>
    /// Triggers from callers, service events and the timers arrive on different threads; they fire
    /// one at a time, in arrival order. Triggers fired from state actions stay direct.
    /// </summary>
    private async Task FireSerializedAsync(NotificationSystemHandlerTrigger trigger)
    {
        // Waits without blocking a thread. Stateless requires FireAsync here because
        // Active_Channel_Create has an async entry action. The finally keeps the semaphore usable
        // if a state action throws.
        await _fireLock.WaitAsync();
        try
        {
            await _stateMachine.FireAsync(trigger);
        }
        finally
        {
            _fireLock.Release();
        }
    }

    /// <summary>
    ///     Notification process has got a persistent error. The system is not usable.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arguments</param>
    private async void NotifyProcessPersistentError(object? sender, EventArgs e)
    {
        // From Idle this moves to PersistentError; in Active_RetryDelay it is ignored.
        await FireSerializedAsync(NotificationSystemHandlerTrigger.PersistentErrorOccurred);
    }

    /// <summary>
    ///     Notify process has got a temporary error. If the system is not usable,
    ///     it is recommended to deactivate and then re-activate the system.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="args">Event arguments</param>
    private async void NotifyProcessTemporaryError(object? sender, EventArgs args)
    {
        // Moves Active_Channel_Create or Active_Channel_WaitForEvents to the retry delay; it is
        // ignored during the delay and only logged in Idle.
        await FireSerializedAsync(NotificationSystemHandlerTrigger.TemporaryErrorOccurred);
    }

    /// <summary>
    ///     Called when a state transition is completed
    /// </summary>
    /// <param name="transition">Transition that is entered</param>
    private void OnTransitioned(StateMachine<NotificationSystemHandlerState, NotificationSystemHandlerTrigger>.Transition transition)
    {
        _logger.WriteTrace($"NotificationSystemHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
    }

    /// <summary>
    ///     Called when a state transition is not handled
    /// </summary>
    /// <param name="state">Current state of the state machine</param>
    /// <param name="trigger">Trigger that is not accepted</param>
    private void OnUnhandledTransition(NotificationSystemHandlerState state, NotificationSystemHandlerTrigger trigger)
    {
        _logger.WriteTrace($"NotificationSystemHandler ignoring transition from {state} via {trigger} because it is not allowed");
    }

    /// <summary>
    ///     Called when notification system shall be stopped.
    /// </summary>
    private void OnExitActive_Channel()
    {
        try
        {
            // Cleared first, so Id is empty even if unregistering throws.
            Id = string.Empty;
            _logger.WriteDebug($"NotificationSystemHandler stop notification system");
            // Runs on every exit from Active_Channel: deactivation, temporary error or persistent
            // error. A failure is logged and swallowed so it does not propagate out of FireAsync
            // and break the transition.
            _notifyApiService.UnregisterAppFromPushNotifications();
        }
        catch (Exception e)
        {
            _logger.WriteError($"NotificationSystemHandler exception was thrown deleting a notification system channel : {e.Message} {e.InnerException?.Message ?? string.Empty}");
        }
    }

    /// <summary>
    ///     Called when the channel URL timeout has elapsed.
    /// </summary>
    private async void OnChannelUrlTimeoutTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        _logger.WriteError("NotificationSystemHandler get system channel URI timeout has elapsed, unable to get channel URI. Persistent error.");
        // The exit action of Active_Channel_Create stops this timer, so the timeout applies to the
        // wait for the URL in that state.
        await FireSerializedAsync(NotificationSystemHandlerTrigger.PersistentErrorOccurred);
    }

    private async void NotifyChannelUrlReceived(object? sender, string url)
    {
        _logger.WriteInfo("NotificationSystemHandler get system channel with URI: {0}", args: url);
        // Set before the trigger so that ReadyEvent subscribers, called on entry to
        // Active_Channel_WaitForEvents, can already read the channel URL.
        Id = url;
        await FireSerializedAsync(NotificationSystemHandlerTrigger.RegistrationIsSuccessful);
    }

    /// <summary>
    ///     Called when notification system channel shall be created.
    /// </summary>
    private async Task OnEnterActive_Channel_CreateAsync()
    {
        try
        {
            string notifyAppId;
            // Copied under the lock so a concurrent Activate or Deactivate cannot swap the id
            // partway through registration.
            lock (_lockObject)
            {
                notifyAppId = _welteRiaNotifyAppId;
            }
            
            _logger.WriteDebug($"NotificationSystemHandler start notification system with WELTERIANotifyAppId={notifyAppId}");
            // Armed before the registration request so the wait for the URL event is bounded from
            // the moment the request goes out.
            _channelUrlTimeoutTimer.Start();

            // A false return is treated as temporary and leads to a retry, while a thrown
            // exception is treated as persistent.
            if (!_notifyApiService.RegisterAppToPushNotifications(notifyAppId))
            {
                _logger.WriteDebug("NotificationSystemHandler failed to start notification system registration");
                // Fired directly, not through FireSerializedAsync, because this runs inside a
                // transition whose caller already holds _fireLock; waiting on the semaphore here
                // would never complete.
                await _stateMachine.FireAsync(NotificationSystemHandlerTrigger.TemporaryErrorOccurred);
            }
        }
        catch (Exception e)
        {
            _logger.WriteError($"NotificationSystemHandler exception was thrown creating a notification system channel : {e.Message} {e.InnerException?.Message ?? string.Empty}");
            // Any exception from reading the id or registering makes the handler unusable for the
            // rest of its lifetime.
            await _stateMachine.FireAsync(NotificationSystemHandlerTrigger.PersistentErrorOccurred);
        }
    }


    private void OnExitActive_Channel_Create()
    {
        // Stops the URL timeout on every way out of this state, whether success, error or
        // deactivation.
        _channelUrlTimeoutTimer.Stop();
    }

    private void OnEnterActive_Channel_WaitForEvents()
    {
        SetReadyState(true);
    }

    private void OnExitActive_Channel_WaitForEvents()
    {
        // Runs on every way out, including Deactivate, so each ReadyEvent(true) is followed by a
        // ReadyEvent(false).
        SetReadyState(false);
    }

    private void OnEnterActive_RetryDelay()
    {
        // Errors are ignored in this state, so repeated errors neither restart nor end the delay.
        // It ends only on RetryDelayCompleted or on SystemIsNotRequired.
        _retryDelayTimer.Start();
    }

    private void OnExitActive_RetryDelay()
    {
        // Stopping on exit means a Deactivate during the delay cancels the pending retry.
        _retryDelayTimer.Stop();
    }

    private void OnEnterPersistentError()
    {
        // PersistentError is never left or re-entered, so this event is raised at most once per
        // instance.
        PersistentErrorEvent?.Invoke(this, EventArgs.Empty);
    }

    private void OnRetryDelayTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        _logger.WriteDebug($"NotificationSystemHandler retry timer is elapsed, re-start can be initiated if needed");
        // Moves back to Active_Channel, whose initial transition re-enters Active_Channel_Create
        // and registers again.
        FireSerializedAsync(NotificationSystemHandlerTrigger.RetryDelayCompleted);
    }

    private void SetReadyState(bool isReady)
    {
        IsReady = isReady;
        // IsReady is updated before the event, so handlers that read it see the new value.
        ReadyEvent?.Invoke(this, isReady);
    }

    private void NotificationParsingError(object? sender, EventArgs eventArgs)
    {
        // A notification that fails to parse is handled like any temporary error: the channel is
        // dropped and re-registered after the retry delay.
        FireSerializedAsync(NotificationSystemHandlerTrigger.TemporaryErrorOccurred);
    }

    private void NotificationChannelRegisteredReceived(object? sender, NotifyChannelRegisteredEventBody channelRegisteredBody)
    {
        // A notification without a payload or resource list raises nothing.
        if (channelRegisteredBody.Payload?.Resources == null)
        {
            return;
        }

        foreach (NotifyChannelRegisteredEventResource resource in channelRegisteredBody.Payload.Resources)
        {
            // Resources with a null Subject are skipped, and each remaining one raises its own
            // event with the payload-wide FallbackDeltaPeriod. For example, three resources with
            // one null Subject give two events carrying the same period.
            if (resource.Subject != null)
            {
                ChannelRegisteredEvent?.Invoke(this, new ChannelRegisteredEvent
                {
                    CloudResourceId = resource.Subject,
                    FallbackDeltaPeriod = channelRegisteredBody.Payload.FallbackDeltaPeriod
                });
            }
        }
    }

    private void NotificationDriveItemChangedReceived(object? sender, NotifyDriveItemChangedEventBody driveItemChangedBody)
    {
        if (driveItemChangedBody.Payload?.Resources == null)
        {
            return;
        }

        foreach (NotifyDriveItemChangedEventResource resource in driveItemChangedBody.Payload.Resources)
        {
            // One DriveChangedEvent per resource, all sharing the three periods from the payload.
            DriveChangedEvent?.Invoke(this, new DriveChangedEvent
            {
                CloudResourceId = resource.Resource,
                ActiveDeltaPeriod = driveItemChangedBody.Payload.ActiveDeltaPeriod,
                FallbackDeltaPeriod = driveItemChangedBody.Payload.FallbackDeltaPeriod,
                NotificationPeriod = driveItemChangedBody.Payload.NotificationPeriod
            });
        }
    }

    /// <summary>
    /// Activate notification system handler.
    /// The system shall be deactivated when it is not needed anymore.
    /// </summary>
    /// <param name="welteRiaNotifyAppId">WELTERIA Notify App Id, which is used for channel registration</param>
    public void Activate(string welteRiaNotifyAppId)
    {
        lock (_lockObject)
        {
            // An empty id fires PersistentErrorOccurred; from Idle this ends in PersistentError,
            // and in Active_RetryDelay it is ignored.
            if (string.IsNullOrEmpty(welteRiaNotifyAppId))
            {
                _logger.WriteError("Attempt to initialise notification system handler with empty WELTERIA Notify AppId - setting persistent error state");
                FireSerializedAsync(NotificationSystemHandlerTrigger.PersistentErrorOccurred);
                return;
            }

            // Repeating the stored id only logs. For example, calling Activate("A") twice fires
            // SystemIsRequired once.
            if (_welteRiaNotifyAppId == welteRiaNotifyAppId)
            {
                _logger.WriteTrace("Notification system handler already initialised with WELTERIA Notify AppId {0} - ignoring", args: _welteRiaNotifyAppId);
                return;
            }

            // A different id while one is stored is also treated as persistent. To switch ids,
            // call Deactivate first, which clears the stored one.
            if (!string.IsNullOrEmpty(_welteRiaNotifyAppId))
            {
                _logger.WriteError("Attempt to initialise notification system handler with WELTERIA Notify AppId {0} when it is already initialised with {1} - setting persistent error state", args: [welteRiaNotifyAppId, _welteRiaNotifyAppId]);
                FireSerializedAsync(NotificationSystemHandlerTrigger.PersistentErrorOccurred);
                return;
            }

            _welteRiaNotifyAppId = welteRiaNotifyAppId;
            _logger.WriteDebug("Notification system handler initialised with WELTERIA Notify AppId {0}", args: _welteRiaNotifyAppId);
        }

        // Fired after the lock is left. From Idle this enters Active and, through the initial
        // transitions, Active_Channel_Create.
        FireSerializedAsync(NotificationSystemHandlerTrigger.SystemIsRequired);
    }

    /// <summary>
    /// Deactivate notification system handler.
    /// </summary>
    public void Deactivate()
    {
        lock (_lockObject)
        {
            // With no stored id nothing was activated, so no trigger is fired.
            if (string.IsNullOrEmpty(_welteRiaNotifyAppId))
            {
                _logger.WriteDebug("Attempt to deactivate notification system handler when it is already deactivated - ignoring");
                return;
            }

            _logger.WriteDebug("Notification system handler deactivated");
            // Cleared before the trigger, so a following Activate with any non-empty id is
            // accepted again.
            _welteRiaNotifyAppId = string.Empty;
        }
        
        // Active permits this from every substate. The exit actions on the way to Idle clear the
        // ready state, unregister the channel and stop whichever timer is running.
        FireSerializedAsync(NotificationSystemHandlerTrigger.SystemIsNotRequired);
    }
}
