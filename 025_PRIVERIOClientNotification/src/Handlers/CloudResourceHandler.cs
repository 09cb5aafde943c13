/*
 * Drives the subscription lifecycle of one cloud resource with a Stateless hierarchical state
 * machine. A subscription is started through the channel handler only while at least one endpoint
 * is active, the notification system is ready, the host is online and the channel has reported it
 * can subscribe. Host calls, channel events and the one-shot retry timer each update a flag under
 * _lockObject, then fire a trigger through FireSerializedAsync. Idle re-checks all four conditions
 * on every entry, while Active subscribes first and moves to its notification substates on
 * Subscribed. Leaving Active stops the subscription, and a temporary error waits out a retry delay
 * before returning to Idle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;
using Stateless;
using CloudResourceHandlerState = PRIVERIO.Client.Notification.Enums.CloudResourceHandlerState;
using CloudResourceHandlerTrigger = PRIVERIO.Client.Notification.Enums.CloudResourceHandlerTrigger;
using TimersTimer = System.Timers.Timer;
using TimersElapsedEventHandler = System.Timers.ElapsedEventHandler;
using TimersElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace PRIVERIO.Client.Notification.Handlers
{
	/// <summary>
	/// This class represents a cloud resource.<br/>
	/// It supports subscribing and unsubscribing functionality.<br/>
	/// Having automated subscription renewals.<br/>
	/// As long as there are active endpoints associated with the cloud resource, the cloud resource will try to act
	/// according to the notification system's state, trying to subscribe, confirm its subscription, and wait for notifications. <br/>
	/// Switching state includes retry delays, error handling with error-specific retry delays, and
	/// safeguards to never do things such as:
	/// - invalid API operation sequence
	/// - overlapping or double operations
	/// - starting/stopping with no/active endpoints associated
	/// </summary>
	public class CloudResourceHandler : ICloudResourceHandler
	{
		/// <summary>
		/// Raised on entering Active_Notification, and also straight from EndpointActivated when a
		/// subscription is already in place.
		/// </summary>
		public event EventHandler? OnNotificationsActivatedEvent;
		public event EventHandler? OnNotificationsDeactivatedEvent;

		/// <summary>
		/// Endpoint ids are held as a set, so activating the same id twice counts once, and Count
		/// &gt; 0 is the endpoint guard checked in OnEnterIdle.
		/// </summary>
		private readonly HashSet<string> _activeEndpoints = [];

		/// <summary>
		/// With the other flags, this forms the four guard conditions that OnEnterIdle checks. It
		/// starts false, so no subscription begins until NotificationSystemIsReady is called.
		/// </summary>
		private bool _notificationSystemIsReady;
		private bool _systemOnline = true;
		/// <summary>
		/// Starts true so the first subscription needs no IdleEvent from the channel. Every other
		/// channel event clears it, and only IdleEvent sets it again.
		/// </summary>
		private bool _readyToSubscribe = true;
		/// <summary>
		/// Set while in Active_Notification; read by EndpointActivated to notify late-joining
		/// endpoints.
		/// </summary>
		private bool _subscribed;
		public string CloudResourceId { get; init; }

		private readonly ILog _logger;
		private readonly CloudResourceHandlerOptions _options;
		private readonly INotificationChannelHandler _notificationChannelHandler;
		private readonly StateMachine<CloudResourceHandlerState, CloudResourceHandlerTrigger> _stateMachine;
		/// <summary>
		/// Guards the flags, the endpoint set and _subscribed across the threads that call in.
		/// </summary>
		private readonly object _lockObject = new();
		/// <summary>
		/// Single-slot semaphore that makes FireSerializedAsync run one trigger firing at a time.
		/// </summary>
		private readonly SemaphoreSlim _fireLock = new(1, 1);

		private readonly TimersTimer _retryDelayTimer;

		private readonly TimeSpan _retryDelay;


		public CloudResourceHandler(ILog logger,
									string cloudResourceId,
									INotificationChannelHandler notificationChannelHandler,
									CloudResourceHandlerOptions cloudResourceHandlerOptions)
		{
			// Wraps the logger so every entry carries the Notification category and this resource
			// id.
			_logger = new LogWithContext(logger, new LogContext { Category = "Notification", Id = cloudResourceId });
			_options = cloudResourceHandlerOptions;
			_notificationChannelHandler = notificationChannelHandler;
			CloudResourceId = cloudResourceId;

			_retryDelay = _options.RetryDelayInterval;

			_stateMachine = new StateMachine<CloudResourceHandlerState, CloudResourceHandlerTrigger>(CloudResourceHandlerState.Idle);

			// The channel handler's events become triggers; sender and arguments are dropped
			// except the optional retry delay of TempErrorEvent.
			_notificationChannelHandler.IdleEvent += (_, _) => HandleIdleSubscription();
			_notificationChannelHandler.ActiveEvent += (_, _) => HandleActiveSubscription();
			_notificationChannelHandler.ExpiredEvent += (_, _) => HandleExpiredSubscription();
			_notificationChannelHandler.PersistentErrorEvent += (_, _) => HandlePersistentError();
			_notificationChannelHandler.TempErrorEvent += (_, retryDelay) => HandleTempError(retryDelay);

			_stateMachine.OnTransitioned(OnTransitioned);
			// Replaces Stateless's default exception on an unhandled trigger with a trace entry.
			// Triggers a state neither permits nor ignores are therefore dropped, such as
			// SystemIsOffline in Idle.
			_stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

			// Idle reenters itself on ReadyToSubscribe, PriverioEndpointActivated, NotificationReady
			// and SystemIsOnline. Each reentry runs OnEnterIdle, so whichever of these conditions
			// arrives last starts the subscription flow.
			_stateMachine.Configure(CloudResourceHandlerState.Idle)
				.OnEntry(OnEnterIdle)
				.Ignore(CloudResourceHandlerTrigger.AllPriverioEndpointsInactive)
				.Permit(CloudResourceHandlerTrigger.StartSubscriptionFlow, CloudResourceHandlerState.Active)
				.Permit(CloudResourceHandlerTrigger.NotificationErrorOccurred, CloudResourceHandlerState.PersistentError)
				.PermitReentry(CloudResourceHandlerTrigger.ReadyToSubscribe)
				.PermitReentry(CloudResourceHandlerTrigger.PriverioEndpointActivated)
				.PermitReentry(CloudResourceHandlerTrigger.NotificationReady)
				.PermitReentry(CloudResourceHandlerTrigger.SystemIsOnline);

			// Any trigger leaving Active, whichever substate is current, runs OnExitActive after
			// the substates' exit actions, so the channel subscription is stopped on every path
			// back to Idle or to PersistentError.
			_stateMachine.Configure(CloudResourceHandlerState.Active)
				.OnExit(OnExitActive)
				.InitialTransition(CloudResourceHandlerState.Active_Subscription)
				.Ignore(CloudResourceHandlerTrigger.PriverioEndpointActivated)
				.Permit(CloudResourceHandlerTrigger.AllPriverioEndpointsInactive, CloudResourceHandlerState.Idle)
				.Permit(CloudResourceHandlerTrigger.SubscriptionExpired, CloudResourceHandlerState.Idle)
				.Permit(CloudResourceHandlerTrigger.NotificationNotReady, CloudResourceHandlerState.Idle)
				.Permit(CloudResourceHandlerTrigger.NotificationErrorOccurred, CloudResourceHandlerState.PersistentError);

			// Entering Active descends through Active_Subscription into
			// Active_Subscription_Subscribe, whose entry action starts the subscription.
			_stateMachine.Configure(CloudResourceHandlerState.Active_Subscription)
				.SubstateOf(CloudResourceHandlerState.Active)
				.InitialTransition(CloudResourceHandlerState.Active_Subscription_Subscribe);

			// PersistentErrorOccurred is permitted only here; in the other Active substates it is
			// unhandled and only logged.
			_stateMachine.Configure(CloudResourceHandlerState.Active_Subscription_Subscribe)
				.SubstateOf(CloudResourceHandlerState.Active_Subscription)
				.OnEntry(OnEnterActive_Subscription_Subscribe)
				.Permit(CloudResourceHandlerTrigger.Subscribed, CloudResourceHandlerState.Active_Notification)
				.Permit(CloudResourceHandlerTrigger.TemporaryErrorOccurred, CloudResourceHandlerState.Active_Subscription_RetryDelay)
				.Permit(CloudResourceHandlerTrigger.PersistentErrorOccurred, CloudResourceHandlerState.PersistentError);

			// Lets TemporaryErrorOccurred carry a nullable TimeSpan that reaches
			// OnEnterActive_Subscription_RetryDelay.
			var setDelayParameterTrigger = _stateMachine.SetTriggerParameters<TimeSpan?>(CloudResourceHandlerTrigger.TemporaryErrorOccurred);
			// The only exit is RetryDelayCompleted to Idle, where _readyToSubscribe is still false
			// from the error. A new attempt therefore waits for the channel's IdleEvent as well as
			// the timer.
			_stateMachine.Configure(CloudResourceHandlerState.Active_Subscription_RetryDelay)
				.SubstateOf(CloudResourceHandlerState.Active_Subscription)
				.OnEntryFrom(setDelayParameterTrigger, OnEnterActive_Subscription_RetryDelay)
				.OnExit(OnExitActive_Subscription_RetryDelay)
				.Permit(CloudResourceHandlerTrigger.RetryDelayCompleted, CloudResourceHandlerState.Idle);

			// Entry and exit sit on this parent, so moving between WaitForNotification and
			// SystemOffline raises neither endpoint event.
			_stateMachine.Configure(CloudResourceHandlerState.Active_Notification)
				.SubstateOf(CloudResourceHandlerState.Active)
				.InitialTransition(CloudResourceHandlerState.Active_Notification_WaitForNotification)
				.OnEntry(OnEnterActive_Notification)
				.OnExit(OnExitActive_Notification);

			_stateMachine.Configure(CloudResourceHandlerState.Active_Notification_WaitForNotification)
				.SubstateOf(CloudResourceHandlerState.Active_Notification)
				.Permit(CloudResourceHandlerTrigger.SystemIsOffline, CloudResourceHandlerState.Active_Notification_SystemOffline);

			// Going offline here keeps the subscription, since the machine stays inside Active and
			// OnExitActive does not run.
			_stateMachine.Configure(CloudResourceHandlerState.Active_Notification_SystemOffline)
				.SubstateOf(CloudResourceHandlerState.Active_Notification)
				.Permit(CloudResourceHandlerTrigger.SystemIsOnline, CloudResourceHandlerState.Active_Notification_WaitForNotification);

			// AutoReset false makes the timer one-shot: each retry delay produces exactly one
			// RetryDelayCompleted.
			_retryDelayTimer = new TimersTimer(_retryDelay)
			{
				AutoReset = false
			};
			_retryDelayTimer.Elapsed += OnRetryDelayTimerElapsed;
		}

		/// <summary>
		/// Triggers from callers, channel events and the retry timer arrive on different threads; they
		/// fire one at a time, in arrival order. Triggers fired from state actions stay direct.
		/// </summary>
		private async Task FireSerializedAsync(CloudResourceHandlerTrigger trigger, params object?[] args)
		{
			// Callers arrive on different threads; waiting here queues each firing behind the one
			// in progress.
			await _fireLock.WaitAsync();
			try
			{
				await _stateMachine.FireAsync(trigger, args);
			}
			finally
			{
				// Released in finally so a throwing firing does not block all later triggers.
				_fireLock.Release();
			}
		}

		// handle notification system state changes
		public void NotificationSystemIsReady()
		{
			lock (_lockObject)
			{
				// The flag is set before the trigger fires, so the Idle reentry caused by
				// NotificationReady sees the new value in its guard check.
				_notificationSystemIsReady = true;
			}

			_logger.WriteDebug($"CloudResourceHandler gets state: notificationSystemIsReady={_notificationSystemIsReady}");

			FireSerializedAsync(CloudResourceHandlerTrigger.NotificationReady);
		}

		public void NotificationSystemIsNotReady()
		{
			lock (_lockObject)
			{
				_notificationSystemIsReady = false;
			}

			_logger.WriteDebug($"CloudResourceHandler gets state: notificationSystemIsReady={_notificationSystemIsReady}");

			// In Active this leads to Idle and stops the subscription; in Idle it is unhandled,
			// and the cleared flag keeps the guard from passing.
			FireSerializedAsync(CloudResourceHandlerTrigger.NotificationNotReady);
		}

		public void NotificationSystemError()
		{
			lock (_lockObject)
			{
				_notificationSystemIsReady = false;
			}

			_logger.WriteDebug($"CloudResourceHandler notified about notification system error: notificationSystemIsReady={_notificationSystemIsReady}");

			// Leads to PersistentError from Idle or Active; PersistentError has no configured
			// transitions, so all later triggers are only logged.
			FireSerializedAsync(CloudResourceHandlerTrigger.NotificationErrorOccurred);
		}

		// handle priverio endpoint state changes
		public void EndpointActivated(string endpointId)
		{
			lock (_lockObject)
			{
				_activeEndpoints.Add(endpointId);
				if (_activeEndpoints.Count > 0)
				{
					_logger.WriteDebug("CloudResourceHandler: activated endpoint " + endpointId);
					// In Idle this reenters the state and re-runs the guard check; in Active the
					// trigger is ignored.
					FireSerializedAsync(CloudResourceHandlerTrigger.PriverioEndpointActivated);
				}
				// check, if already subscribed
				if (_subscribed)
				{
					_logger.WriteDebug("CloudResourceHandler already subscribed. Notify all related endpoints");
					// Active ignores PriverioEndpointActivated, so no transition would notify an
					// endpoint added after subscribing; this event is raised directly instead.
					OnNotificationsActivatedEvent?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public void EndpointDeactivated(string endpointId)
		{
			lock (_lockObject)
			{
				_logger.WriteDebug("CloudResourceHandler: deactivated endpoint " + endpointId);
				_activeEndpoints.Remove(endpointId);
				// Removing an unknown id changes nothing but still fires when the set is empty;
				// Idle ignores AllPriverioEndpointsInactive.
				if (_activeEndpoints.Count == 0)
				{
					_logger.WriteDebug("CloudResourceHandler: all endpoints are deactivated");
					FireSerializedAsync(CloudResourceHandlerTrigger.AllPriverioEndpointsInactive);
				}
			}
		}

		// handle host system state changes
		public void SystemOnline()
		{
			lock (_lockObject)
			{
				_systemOnline = true;
			}

			_logger.WriteDebug($"CloudResourceHandler gets state: systemOnline={_systemOnline}");

			FireSerializedAsync(CloudResourceHandlerTrigger.SystemIsOnline);
		}

		public void SystemOffline()
		{
			lock (_lockObject)
			{
				_systemOnline = false;
			}

			_logger.WriteDebug($"CloudResourceHandler gets state: systemOnline={_systemOnline}");

			FireSerializedAsync(CloudResourceHandlerTrigger.SystemIsOffline);
		}

		// state handling code
		/// <summary>
		/// This method is called when it is an appropriate time to start a subscription if there is an active endpoint.
		/// </summary>
		private void HandleIdleSubscription()
		{
			lock (_lockObject)
			{
				// The channel reports it can subscribe again; the ReadyToSubscribe reentry of Idle
				// then starts the flow if the other guards hold.
				_readyToSubscribe = true;
			}

			_logger.WriteDebug("CloudResourceHandler is ready for new subscription");

			FireSerializedAsync(CloudResourceHandlerTrigger.ReadyToSubscribe);
		}

		/// <summary>
		/// This method is called when the state switches to active, and has active endpoints.
		/// </summary>
		private void HandleActiveSubscription()
		{
			lock (_lockObject)
			{
				// Cleared on each non-idle channel event, so a later return to Idle waits for the
				// channel's IdleEvent before subscribing again.
				_readyToSubscribe = false;
			}

			_logger.WriteDebug("CloudResourceHandler is subscribed");

			FireSerializedAsync(CloudResourceHandlerTrigger.Subscribed);
		}

		/// <summary>
		/// This method is called when the state detects that the subscription has expired.
		/// </summary>
		private void HandleExpiredSubscription()
		{
			lock (_lockObject)
			{
				_readyToSubscribe = false;
			}

			_logger.WriteDebug("CloudResourceHandler detects subscription expiration");

			FireSerializedAsync(CloudResourceHandlerTrigger.SubscriptionExpired);
		}

		/// <summary>
		/// This method is called when the state detects that the persistent error has occurred.
		/// </summary>
		private void HandlePersistentError()
		{
			lock (_lockObject)
			{
				_readyToSubscribe = false;
			}

			_logger.WriteDebug("CloudResourceHandler detects persistent error");

			FireSerializedAsync(CloudResourceHandlerTrigger.PersistentErrorOccurred);
		}

		/// <summary>
		/// This method is called when the state detects that the temporary error has occurred.
		/// </summary>
		private void HandleTempError(TimeSpan? retryDelayOverride)
		{
			lock (_lockObject)
			{
				_readyToSubscribe = false;
			}

			_logger.WriteDebug("CloudResourceHandler detects temporary error");
			// The override, possibly null, travels as the trigger parameter into the retry delay
			// state.
			FireSerializedAsync(CloudResourceHandlerTrigger.TemporaryErrorOccurred, retryDelayOverride);
		}


		// backend notification API
		public void ConfirmNotificationSubscription()
		{
			// Forwarded to the channel handler whatever the current state.
			_notificationChannelHandler.ConfirmNotificationSubscription();
		}

		public void NotificationReceived()
		{
			_notificationChannelHandler.NotificationReceived();
		}

		// Stateless

		private void OnTransitioned(StateMachine<CloudResourceHandlerState, CloudResourceHandlerTrigger>.Transition transition)
		{
			_logger.WriteTrace($"CloudResourceHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
		}

		private void OnUnhandledTransition(CloudResourceHandlerState state, CloudResourceHandlerTrigger trigger)
		{
			_logger.WriteTrace($"CloudResourceHandler ignoring transition from {state} via {trigger} because it is not allowed");
		}

		private void OnEnterIdle()
		{
			lock (_lockObject)
			{
				// Example: two endpoints, system ready, online and readyToSubscribe true start the
				// flow; any false condition, or zero endpoints, leaves it in Idle until a later
				// trigger reenters Idle.
				if (_activeEndpoints.Count > 0 && _notificationSystemIsReady && _readyToSubscribe && _systemOnline)
				{
					_logger.WriteDebug("CloudResourceHandler will start subscription flow");
					// Fired on the machine directly, not through FireSerializedAsync, because this
					// runs inside a firing that already holds _fireLock.
					_stateMachine.FireAsync(CloudResourceHandlerTrigger.StartSubscriptionFlow);
				}
				else
				{
					_logger.WriteDebug($"CloudResourceHandler will stay in idle state because of guards: epCount={_activeEndpoints.Count}, notificationSystemIsReady={_notificationSystemIsReady}, online={_systemOnline}, readyToSubscribe={_readyToSubscribe}");
				}
			}
		}

		private void OnExitActive()
		{
			// Runs on every exit from Active, including exits from retry delay and notification
			// substates.
			_notificationChannelHandler.StopSubscription();
		}

		private void OnEnterActive_Subscription_Subscribe()
		{
			_notificationChannelHandler.StartSubscription();
		}

		private void OnEnterActive_Subscription_RetryDelay(TimeSpan? retryDelayOverride)
		{
			// With no override the configured interval is used, e.g. null with a 30 second option
			// gives Interval 30000 ms; an override of 5 seconds gives 5000 ms.
			var retryDelay = retryDelayOverride ?? _options.RetryDelayInterval;
			_retryDelayTimer.Interval = retryDelay.TotalMilliseconds;

			_logger.WriteDebug($"CloudResourceHandler will start retry wait with delay {retryDelay}");

			_retryDelayTimer.Start();
		}

		private void OnExitActive_Subscription_RetryDelay()
		{
			// Leaves the timer stopped with its interval reset to the configured default, whatever
			// delay the last error used.
			_retryDelayTimer.Stop();
			_retryDelayTimer.Enabled = true;
			_retryDelayTimer.Interval = _options.RetryDelayInterval.TotalMilliseconds;
			_retryDelayTimer.Enabled = false;
		}

		private void OnRetryDelayTimerElapsed(object? sender, TimersElapsedEventArgs e)
		{
			_logger.WriteDebug("CloudResourceHandler retry timer is elapsed, subscription flow can be started if needed");

			// Elapsed runs on a thread-pool thread, hence the serialized fire. If the state has
			// already left the retry delay, the trigger is unhandled and only logged.
			FireSerializedAsync(CloudResourceHandlerTrigger.RetryDelayCompleted);
		}

		private void OnEnterActive_Notification()
		{
			lock (_lockObject)
			{
				// Set before raising the event so that EndpointActivated calls made from a handler
				// already see the subscribed state.
				_subscribed = true;
			}
			OnNotificationsActivatedEvent?.Invoke(this, EventArgs.Empty);
		}

		private void OnExitActive_Notification()
		{
			lock (_lockObject)
			{
				_subscribed = false;
			}
			// Raised on any exit from Active_Notification, whether to Idle or to PersistentError.
			OnNotificationsDeactivatedEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
