/*
 * Tracks one endpoint through a hierarchical Stateless state machine and decides when to ask for a
 * delta and which delta period override to apply, by calling delegates that the owner assigns.
 * Public methods turn outside events into triggers: activation, subscription, system online or
 * offline, registration and notifications. Those triggers run one at a time through a one-slot
 * semaphore, and the entry and exit actions of Active_Subscribed and its substates do the actual
 * work. During a notification period a repeating timer asks for deltas at the active period until
 * the last notification is older than the notification period. A delta skipped while offline is
 * remembered and then forced once the handler is back in the online wait state.
 */
using PRIVERIO.Client.Notification.Enums;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;
using Stateless;

namespace PRIVERIO.Client.Notification.Handlers
{
    /// <summary>
    /// States nest as Idle or Active; Active holds WaitSubscription or Subscribed; Subscribed holds
    /// WaitNotification, SystemOffline or Notification; Notification holds InProgress or Extend.
    /// </summary>
    public class PriverioEndpointHandler : IPriverioEndpointHandler
    {
        /// <summary>
        /// Each delegate stays null until the owner assigns it, and every call site logs an error
        /// and does nothing while it is null.
        /// </summary>
        public RequestDeltaDelegate? RequestDeltaDelegate { get; set; }
        public SetDeltaPeriodOverrideDelegate? SetDeltaPeriodOverrideDelegate { get; set; }
        public UnsetDeltaPeriodOverrideDelegate? UnsetDeltaPeriodOverrideDelegate { get; set; }
        public string EndpointId { get; private set; } = null!;
        public string CloudResourceId { get; private set; } = null!;

        private readonly StateMachine<PriverioEndpointHandlerState, PriverioEndpointHandlerTrigger> _stateMachine;
        private readonly ILog _logger;
        private readonly PriverioEndpointHandlerOptions _options;
        /// <summary>
        /// The timer's interval is reset to the current active delta period each time the
        /// notification state is entered, and AutoReset makes it tick repeatedly until the exit
        /// action stops it.
        /// </summary>
        private readonly System.Timers.Timer _activeDeltaTimer;
        private TimeSpan _activeDeltaPeriod;
        private TimeSpan _fallbackDeltaPeriod;
        private TimeSpan _notificationPeriod;
        /// <summary>
        /// Guards the three periods, _systemOnline and _notificationTime, which are read by timer
        /// callbacks and written by public methods on other threads.
        /// </summary>
        private readonly object _lockObject = new();
        /// <summary>
        /// One slot only, so triggers fired through FireSerializedAsync run one after another,
        /// together with the async entry and exit actions awaited inside FireAsync.
        /// </summary>
        private readonly SemaphoreSlim _fireLock = new(1, 1);
        private bool _systemOnline = true;
        /// <summary>
        /// Equals MinValue whenever no notification period is running; entry and extend set it to
        /// the current UTC time.
        /// </summary>
        private DateTime _notificationTime = DateTime.MinValue;
        /// <summary>
        /// MaxValue marks "not offline while waiting" and is restored on every exit from
        /// SystemOffline.
        /// </summary>
        private DateTime _offlineInWaitStartTime = DateTime.MaxValue;
        /// <summary>
        /// Set when a delta was skipped because the system was offline, or when an offline wait
        /// lasted too long. Cleared when a delta is requested online or when Active_Subscribed is
        /// left.
        /// </summary>
        private bool _offlineDeltaExpected;

        public PriverioEndpointHandler(
            ILog logger,
            string endpointId,
            string cloudResourceId,
            TimeSpan startupActiveDeltaPeriod,
            TimeSpan startupFallbackDeltaPeriod,
            TimeSpan startupNotificationPeriod,
            PriverioEndpointHandlerOptions priverioEndpointHandlerOptions)
        {
            // Wraps the logger so every line carries the Notification category and this endpoint's
            // id.
            _logger = new LogWithContext(logger, new LogContext { Category = "Notification", Id = endpointId });
            EndpointId = endpointId;
            CloudResourceId = cloudResourceId;
            _activeDeltaPeriod = startupActiveDeltaPeriod;
            _fallbackDeltaPeriod = startupFallbackDeltaPeriod;
            _notificationPeriod = startupNotificationPeriod;
            _options = priverioEndpointHandlerOptions;
            _stateMachine = new StateMachine<PriverioEndpointHandlerState, PriverioEndpointHandlerTrigger>(PriverioEndpointHandlerState.Idle);
            _stateMachine.OnTransitioned(OnTransitioned);
            _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

            // Idle ignores subscription changes, so they neither reach the unhandled handler nor
            // are kept; after activation the machine waits in Active_WaitSubscription until
            // Subscribed fires again.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Idle)
                .Ignore(PriverioEndpointHandlerTrigger.Subscribed)
                .Ignore(PriverioEndpointHandlerTrigger.Unsubscribed)
                .Permit(PriverioEndpointHandlerTrigger.EndpointActivated, PriverioEndpointHandlerState.Active);

            // Entering Active descends straight to Active_WaitSubscription. Deactivation from any
            // nested state returns to Idle and runs the exit actions along the way, including the
            // override unset in Active_Subscribed.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active)
                .InitialTransition(PriverioEndpointHandlerState.Active_WaitSubscription)
                .Permit(PriverioEndpointHandlerTrigger.EndpointDeactivated, PriverioEndpointHandlerState.Idle);

            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_WaitSubscription)
                .SubstateOf(PriverioEndpointHandlerState.Active)
                .Permit(PriverioEndpointHandlerTrigger.Subscribed, PriverioEndpointHandlerState.Active_Subscribed);

            // Entering this state sets the fallback override, requests a non-forced delta and then
            // descends to WaitNotification. Unsubscribed leaves it, clearing the offline flag and
            // unsetting the override.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed)
                .SubstateOf(PriverioEndpointHandlerState.Active)
                .InitialTransition(PriverioEndpointHandlerState.Active_Subscribed_WaitNotification)
                .OnEntryAsync(OnEnterActive_Subscribed)
                .OnExitAsync(OnExitActive_Subscribed)
                .Ignore(PriverioEndpointHandlerTrigger.Subscribed) //Signal arrives across channel, ignore second specific notifications on same channel with same endpoint
                .Permit(PriverioEndpointHandlerTrigger.Unsubscribed, PriverioEndpointHandlerState.Active_WaitSubscription);

            // Only in this state does SystemIsOffline move to SystemOffline; a
            // NotificationReceived here starts a notification period.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed_WaitNotification)
                .SubstateOf(PriverioEndpointHandlerState.Active_Subscribed)
                .OnEntryAsync(OnEnterActive_Notification_WaitNotification)
                .Permit(PriverioEndpointHandlerTrigger.SystemIsOffline, PriverioEndpointHandlerState.Active_Subscribed_SystemOffline)
                .Permit(PriverioEndpointHandlerTrigger.NotificationReceived, PriverioEndpointHandlerState.Active_Subscribed_Notification);

            // NotificationPeriodExpired comes from the timer. It returns the machine to
            // WaitNotification, whose entry may force a delta. SystemIsOffline is not permitted
            // within Notification, so going offline here only changes the flag.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed_Notification)
                .SubstateOf(PriverioEndpointHandlerState.Active_Subscribed)
                .InitialTransition(PriverioEndpointHandlerState.Active_Subscribed_Notification_InProgress)
                .OnEntryAsync(OnEnterActive_Subscribed_Notification)
                .OnExit(OnExitActive_Subscribed_Notification)
                .Permit(PriverioEndpointHandlerTrigger.NotificationPeriodExpired, PriverioEndpointHandlerState.Active_Subscribed_WaitNotification);

            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed_Notification_InProgress)
                .SubstateOf(PriverioEndpointHandlerState.Active_Subscribed_Notification)
                .Permit(PriverioEndpointHandlerTrigger.NotificationReceived, PriverioEndpointHandlerState.Active_Subscribed_Notification_Extend);

            // Extend and InProgress are siblings under Notification, so bouncing between them does
            // not re-run Notification's entry: there is no new forced delta and no timer restart.
            // Only the notification time moves forward.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed_Notification_Extend)
                .SubstateOf(PriverioEndpointHandlerState.Active_Subscribed_Notification)
                .Permit(PriverioEndpointHandlerTrigger.NotificationExtended, PriverioEndpointHandlerState.Active_Subscribed_Notification_InProgress)
                .OnEntry(OnEnterActive_Subscribed_Notification_Extend);

            // The exit action runs before WaitNotification's entry action, so a flag set here is
            // already visible when that entry action decides whether to force a delta.
            _stateMachine
                .Configure(PriverioEndpointHandlerState.Active_Subscribed_SystemOffline)
                .SubstateOf(PriverioEndpointHandlerState.Active_Subscribed)
                .OnEntry(OnEnterActive_Subscribed_SystemOffline)
                .OnExit(OnExitActive_Subscribed_SystemOffline)                
                .Permit(PriverioEndpointHandlerTrigger.SystemIsOnline, PriverioEndpointHandlerState.Active_Subscribed_WaitNotification);

            // The timer is created with the startup active period but is not started here; only
            // entry into the notification state starts it.
            _activeDeltaTimer = new System.Timers.Timer(_activeDeltaPeriod) { AutoReset = true };
            // The Elapsed handler is an async lambda, so failures are caught and logged here
            // instead of escaping on the timer thread.
            _activeDeltaTimer.Elapsed += async (_, _) =>
            {
                try
                {
                    await OnActiveDeltaTimerElapsed();
                }
                catch (Exception ex)
                {
                    _logger.WriteError($"PriverioEndpointHandler active delta timer handling failed: {ex}");
                }
            };
        }

        private async Task FireSerializedAsync(PriverioEndpointHandlerTrigger trigger)
        {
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

        private void OnTransitioned(StateMachine<PriverioEndpointHandlerState, PriverioEndpointHandlerTrigger>.Transition transition)
        {
            _logger.WriteTrace($"PriverioEndpointHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
        }

        /// <summary>
        /// Runs for triggers that the current state neither permits nor ignores, for example
        /// NotificationReceived in Idle or SystemIsOffline during a notification. They are logged
        /// at trace level instead of raising Stateless's default exception.
        /// </summary>
        private void OnUnhandledTransition(PriverioEndpointHandlerState state, PriverioEndpointHandlerTrigger trigger)
        {
            _logger.WriteTrace($"PriverioEndpointHandler ignoring transition from {state} via {trigger} because it is not allowed");
        }

        /// <summary>
        /// The override is set before the first delta request, so the fallback period is already in
        /// effect when that delta is requested.
        /// </summary>
        private async Task OnEnterActive_Subscribed()
        {
            await SetDeltaPeriodOverrideToFallback();
            await RequestDelta(false);
        }

        private async Task OnExitActive_Subscribed()
        {
            _offlineDeltaExpected = false;
            await UnsetDeltaPeriodOverride();
        }

        /// <summary>
        /// Going offline during a notification is not handled there, so on return to waiting this
        /// check moves the machine on to SystemOffline. When the system is online, it forces any
        /// delta that was missed.
        /// </summary>
        private async Task OnEnterActive_Notification_WaitNotification()
        {
            lock (_lockObject)
            {
                if (_systemOnline == false)
                {
                    _stateMachine.FireAsync(PriverioEndpointHandlerTrigger.SystemIsOffline);
                    return;
                }
            }

            // Example: a delta skipped while offline during a notification set the flag; once the
            // period expires with the system back online, this branch forces exactly one delta.
            if (_offlineDeltaExpected)
            {
                _logger.WriteDebug("PriverioEndpointHandler delta will be requested because of previous offline state");
                await RequestDelta(true);
                _offlineDeltaExpected = false;
            }
        }

        /// <summary>
        /// Records the start time, applies the latest active period to the timer, sets the fallback
        /// override and forces a delta. The timer starts last, so the first periodic request comes
        /// one active period after the forced one.
        /// </summary>
        private async Task OnEnterActive_Subscribed_Notification()
        {
            lock (_lockObject)
            {
                _notificationTime = DateTime.UtcNow;
                // Example: an active period of 30 s sets the interval to 30000 ms.
                _activeDeltaTimer.Interval = _activeDeltaPeriod.TotalMilliseconds;
                _logger.WriteDebug($"PriverioEndpointHandler entered notification state: activeDeltaPeriod: {_activeDeltaPeriod}, notificationTime: {_notificationTime}, notificationPeriod: {_notificationPeriod}, notificationPeriodEndTime: {_notificationTime + _notificationPeriod}");
            }

            await SetDeltaPeriodOverrideToFallback();
            await RequestDelta(true);
            _activeDeltaTimer.Start();
        }

        /// <summary>
        /// The timer is stopped before the time is reset. A tick already in flight then sees
        /// MinValue, counts the period as expired, and its trigger is logged as unhandled.
        /// </summary>
        private void OnExitActive_Subscribed_Notification()
        {
            _activeDeltaTimer.Stop();
            if (_offlineDeltaExpected)
            {
                _logger.WriteDebug("PriverioEndpointHandler extra delta is mandatory because system was offline and blocking delta during active notification");
            }

            lock (_lockObject)
            {
                _logger.WriteDebug("PriverioEndpointHandler exited notification state");
                _notificationTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Moves the notification time to now, so the period end becomes now plus the period, then
        /// immediately returns to InProgress.
        /// </summary>
        private void OnEnterActive_Subscribed_Notification_Extend()
        {
            lock (_lockObject)
            {
                _notificationTime = DateTime.UtcNow;
                _logger.WriteDebug($"PriverioEndpointHandler extended notification state: activeDeltaPeriod: {_activeDeltaPeriod}, notificationTime: {_notificationTime}, notificationPeriod: {_notificationPeriod}, revisedNotificationPeriodEndTime: {_notificationTime + _notificationPeriod}");
            }

            _stateMachine.FireAsync(PriverioEndpointHandlerTrigger.NotificationExtended);
        }

        private void OnEnterActive_Subscribed_SystemOffline()
        {
            var nowUtc = DateTime.UtcNow;
            _offlineInWaitStartTime = nowUtc;
        }

        /// <summary>
        /// Example: with a maximum of 5 minutes and 7 minutes spent offline, the flag is set and
        /// the next WaitNotification entry forces a delta. With 3 minutes offline, no extra delta
        /// is requested.
        /// </summary>
        private void OnExitActive_Subscribed_SystemOffline()
        {
            var duration = DateTime.UtcNow - _offlineInWaitStartTime;
            var interval = _options.MaximumOfflineWithoutDeltaInterval;
            if (duration > interval)
            {
                _logger.WriteDebug($"PriverioEndpointHandler extra delta is mandatory because system was offline too long during notification wait: {duration} > {interval}");
                _offlineDeltaExpected = true;
            }

            _offlineInWaitStartTime = DateTime.MaxValue;
        }

        /// <summary>
        /// Example: a notification at t=0 with a 120 s period and a 30 s active period gives
        /// non-forced requests at ticks 30, 60 and 90. At 120 the remaining time is 0, which counts
        /// as expired, so the period ends.
        /// </summary>
        private async Task OnActiveDeltaTimerElapsed()
        {
            _logger.WriteDebug("PriverioEndpointHandler active delta timer is elapsed");

            bool expired;
            lock (_lockObject)
            {
                // Both fields are read under the lock, so a concurrent NotificationReceived cannot
                // mix an old time with a new period.
                var remaining = _notificationTime + _notificationPeriod - DateTime.UtcNow;
                expired = remaining <= TimeSpan.Zero;
                if (!expired)
                {
                    _logger.WriteDebug($"PriverioEndpointHandler notification period remaining {remaining}");
                }
            }

            if (expired)
            {
                await FireSerializedAsync(PriverioEndpointHandlerTrigger.NotificationPeriodExpired);
                return;
            }

            await RequestDelta(false);
        }

        private async Task UnsetDeltaPeriodOverride()
        {
            if (UnsetDeltaPeriodOverrideDelegate == null)
            {
                _logger.WriteError("PriverioEndpointHandler unable to unset delta period override because delegate is not set");
                return;
            }

            _logger.WriteDebug("PriverioEndpointHandler unsetting delta period override");
            await UnsetDeltaPeriodOverrideDelegate();
        }

        private async Task SetDeltaPeriodOverrideToFallback()
        {
            if (SetDeltaPeriodOverrideDelegate == null)
            {
                _logger.WriteError("PriverioEndpointHandler unable to set delta period override because delegate is not set");
                return;
            }

            TimeSpan fallbackDeltaPeriod;
            // The period is copied under the lock, and the delegate is awaited outside it, so no
            // await happens while the lock is held.
            lock (_lockObject)
            {
                fallbackDeltaPeriod = _fallbackDeltaPeriod;
            }

            _logger.WriteDebug($"PriverioEndpointHandler setting delta period override to fallback period: {fallbackDeltaPeriod.TotalSeconds}s");
            await SetDeltaPeriodOverrideDelegate(fallbackDeltaPeriod);
        }

        /// <summary>
        /// When offline, the request is skipped and the flag is set so the delta is requested
        /// later. When online, the flag is cleared before the delegate check, even if the delegate
        /// turns out to be missing.
        /// </summary>
        private async Task RequestDelta(bool forceDelta)
        {
            lock (_lockObject)
            {
                if (_systemOnline == false)
                {
                    _logger.WriteDebug("PriverioEndpointHandler delta request is skipped because system is offline");
                    _offlineDeltaExpected = true;
                    return;
                }

                _offlineDeltaExpected = false;
            }

            if (RequestDeltaDelegate == null)
            {
                _logger.WriteError("PriverioEndpointHandler unable to request delta because delegate is not set");
                return;
            }

            _logger.WriteDebug("PriverioEndpointHandler requesting delta now" + (forceDelta ? " (forced)" : string.Empty));
            await RequestDeltaDelegate(forceDelta);
        }

        /// <summary>
        /// Returns without awaiting the transition; the trigger runs once the semaphore is free.
        /// </summary>
        public void EndpointActivated()
        {
            FireSerializedAsync(PriverioEndpointHandlerTrigger.EndpointActivated);
        }

        public void EndpointDeactivated()
        {
            FireSerializedAsync(PriverioEndpointHandlerTrigger.EndpointDeactivated);
        }

        public void SubscriptionActivated()
        {
            _logger.WriteDebug($"PriverioEndpointHandler subscription is activated");
            FireSerializedAsync(PriverioEndpointHandlerTrigger.Subscribed);
        }

        public void SubscriptionDeactivated()
        {
            _logger.WriteDebug($"PriverioEndpointHandler subscription is de-activated");
            FireSerializedAsync(PriverioEndpointHandlerTrigger.Unsubscribed);
        }

        /// <summary>
        /// The flag is written before the trigger, so delta requests made from other paths see the
        /// offline state at once.
        /// </summary>
        public void SystemOffline()
        {
            lock (_lockObject)
            {
                _systemOnline = false;
            }

            _logger.WriteDebug($"PriverioEndpointHandler gets state: systemOnline={_systemOnline}");
            FireSerializedAsync(PriverioEndpointHandlerTrigger.SystemIsOffline);
        }

        public void SystemOnline()
        {
            lock (_lockObject)
            {
                _systemOnline = true;
            }

            _logger.WriteDebug($"PriverioEndpointHandler gets state: systemOnline={_systemOnline}");
            FireSerializedAsync(PriverioEndpointHandlerTrigger.SystemIsOnline);
        }

        /// <summary>
        /// Only stores the period; it takes effect the next time the fallback override is applied.
        /// </summary>
        public void RegistrationSuccessReceived(TimeSpan fallbackDeltaPeriod)
        {
            _logger.WriteDebug($"PriverioEndpointHandler received registration success: fallbackDeltaPeriod={fallbackDeltaPeriod}");
            lock (_lockObject)
            {
                _fallbackDeltaPeriod = fallbackDeltaPeriod;
            }
        }

        /// <summary>
        /// All three periods are stored before the trigger, so the entry actions use the new
        /// values. WaitNotification starts a period, InProgress extends it, and in any other state
        /// the trigger is unhandled but the values are kept.
        /// </summary>
        public void NotificationReceived(TimeSpan fallbackDeltaPeriod, TimeSpan activeDeltaPeriod, TimeSpan notificationPeriod)
        {
            _logger.WriteDebug($"PriverioEndpointHandler received notification: fallbackDeltaPeriod={fallbackDeltaPeriod}, activeDeltaPeriod={activeDeltaPeriod}, notificationPeriod={notificationPeriod}");
            lock (_lockObject)
            {
                _fallbackDeltaPeriod = fallbackDeltaPeriod;
                _activeDeltaPeriod = activeDeltaPeriod;
                _notificationPeriod = notificationPeriod;
            }

            FireSerializedAsync(PriverioEndpointHandlerTrigger.NotificationReceived);
        }
    }
}
