using System.Globalization;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Notification.Enums;
using PRIVERIO.Client.Notification.Exceptions;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;
using Stateless;

namespace PRIVERIO.Client.Notification.Handlers;

/// <summary>
///     Implements a handler for a notification channel as a state machine
///     
///     Flow
///     Idle -> requested to Active:
///     In the Active state, transition through the substates until one of the transitions back to a terminal state (Idle, PersistentError)
///     1) Active_RequestSubscription - calls Bifrost API to request a remote subscription and subscription placeholder
///     2) Active_RemoteSubscriptionActions - request remote cloud subscription then update the subscription placeholder
///     2b) Active_WaitConfirmation - starts confirmation timer
///     3) Active_Subscribed - start subscription expiry timer
///     4) Active_Subscribed_WaitNotifications - starts health-check timer
///     5) Active_Subscribed_HealthCheck instead of waiting notifications, request health-check by reinstating the notification channel handler then wait for confirmation
///     6) Active_Expired - reset the subscription flow to Idle state
///
///     WaitConfirmation:
///     If the confirmation timer elapses before the subscription is confirmed, 
///     the subscription is treated as expired and the flow is reset to the Idle state
///
///     Events:
///     IdleEvent - indicates the handler has returned to Idle state
///     ExpiredEvent - indicates the subscription lifetime has expired and cannot be renewed
///     PersistentErrorEvent - indicates a persistent error in the handler - requires intervention
///     TempErrorEvent - indicates a temporary error in the handler - the handler will attempt to recover
/// </summary>
public class NotificationChannelHandler : INotificationChannelHandler
{
    // Logging
    private readonly ILog _logger;

    // Resources
    private readonly IBifrostApiService _bifrostApiService;

    // Resource details
    private readonly string _cloudResourceId;
    private readonly CloudResourceType _cloudResourceType;
    private readonly Guid _tenancyId;
    private readonly Guid _applicationId;
    private readonly string _webHookUrl;
    private readonly NotificationChannelHandlerOptions _options;
    private readonly string _source;
    private readonly string? _clientState;

    // State
    private readonly StateMachine<NotificationChannelHandlerState, NotificationChannelHandlerTrigger> _stateMachine;

    private readonly System.Timers.Timer _subscriptionExpiryCheckTimer;
        
    // Subscription flow timers
    private readonly System.Timers.Timer _confirmationTimer; // Timer to ensure confirmation messages are received after subscription placeholder update
    private readonly System.Timers.Timer _healthCheckTimer; // Timer to ensure confirmation messages are received periodically in subscribed flow

    /// <summary>
    /// Passed to the cloud subscribe delegate as the ideal lifetime. Set from the placeholder's
    /// ideal remote expiry and reset to zero when Active is left.
    /// </summary>
    private TimeSpan _idealRemoteSubscriptionExpiry;
    
    // Handler state
    // Step 1: Request or retrieve a subscription placeholder
    // Step 2: Action the remote subscription
    // Step 3: Update the placeholder
    // Step 4: Confirm the update through webhook validation

    private readonly object _lockObject = new();
    private readonly SemaphoreSlim _fireLock = new(1, 1);
    /// <summary>
    /// Set only once a subscription expiry is known. ClearNotificationChannel unregisters the
    /// channel only when this is true.
    /// </summary>
    private bool _subscriptionReceived;
    /// <summary>
    /// Guarded by _lockObject. A confirmation can arrive before the handler reaches a waiting
    /// state, so this flag records it until WaitConfirmation is entered.
    /// </summary>
    private bool _subscriptionConfirmed; // To indicate if the subscription has been confirmed
    /// <summary>
    /// At most one remote subscription actions task runs at a time. It is awaited either in
    /// Active_RemoteSubscriptionActions or when Active is exited.
    /// </summary>
    private Task<RemoteSubscriptionActionsResult>? _remoteSubscriptionActionsTask;
    private string _notificationChannelId = string.Empty;
    private Guid _placeholderId = Guid.Empty;
    private DateTime _subscriptionExpiry;
    /// <summary>
    /// Sticky for the lifetime of the handler and never reset on exit. Once set, every later
    /// request is made as a passive subscriber.
    /// </summary>
    private bool _cloudSubscriptionForbidden;
    
    /// <summary>
    /// Gets or sets the delegate that provides the notification channel ID.
    /// </summary>
    public NotificationChannelIdDelegate? NotificationChannelIdDelegate { get; set; }
    
    /// <summary>
    /// Gets or sets the delegate delegated by the handler to subscribe to cloud resource notifications
    /// </summary>
    /// <remarks>
    /// The delegate will be called with the following parameters:
    /// - webHookUrl - include in the cloud subscription as the URL for cloud notifications
    /// - idealSubscriptionExpiryTimeSpan - the ideal duration for the subscription
    /// - clientState - optional client state to include in the cloud subscription
    /// </remarks>
    public CloudSubscribeDelegate? CloudSubscribeDelegate { get; set; }

    /// <summary>
    /// Gets or sets the delegate delegated by the handler to unsubscribe from cloud resource notifications
    /// </summary>
    /// <remarks>
    /// The delegate will be called with the following parameters:
    /// - remoteSubscriptionId - id of the remote subscription
    /// </remarks>
    public CloudUnsubscribeDelegate? CloudUnsubscribeDelegate { get; set; }
    
    /// <summary>
    /// Gets or sets the delegate delegated by the handler to obtain the possibility of cloud subscription for the caller
    /// </summary>
    public CloudSubscriptionPossibleDelegate? CloudSubscriptionPossibleDelegate { get; set; }
    
    /// <summary>
    /// Indicates the handler has returned to Idle state
    /// </summary>
    public event EventHandler? IdleEvent;

    /// <summary>
    /// Indicates the subscription is active for cloud resource notifications
    /// </summary>
    public event EventHandler? ActiveEvent;
    
    /// <summary>
    /// Indicates the subscription lifetime has expired and cannot be renewed
    /// </summary>
    public event EventHandler? ExpiredEvent;
    
    /// <summary>
    /// Indicates a persistent error in the handler - requires intervention
    /// </summary>
    public event EventHandler? PersistentErrorEvent;
    
    /// <summary>
    /// Indicates a temporary error in the handler - the handler will attempt to recover
    /// </summary>
    public event EventHandler<TimeSpan?>? TempErrorEvent;
    
    /// <summary>
    /// Initialises a new instance of the <see cref="NotificationChannelHandler"/> class.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="cloudResourceId"></param>
    /// <param name="webHookUrl"></param>
    /// <param name="tenancyId"></param>
    /// <param name="applicationId"></param>
    /// <param name="bifrostApiService"></param>
    /// <param name="options"></param>
    public NotificationChannelHandler(
        ILog logger,
        string cloudResourceId,
        string webHookUrl,
        Guid tenancyId,
        Guid applicationId,
        IBifrostApiService bifrostApiService,
        NotificationChannelHandlerOptions options)
    {
        // Every log line carries the cloud resource id, so several handlers can share one logger.
        _logger = new LogWithContext(logger, new LogContext { Category = "Notification", Id = cloudResourceId });
        _bifrostApiService = bifrostApiService;
        _webHookUrl = webHookUrl;
        _options = options;
        _tenancyId = tenancyId;
        _applicationId = applicationId;
        _cloudResourceId = cloudResourceId;
        // The notify service reports a resource back by this value as its subject.
        _clientState = cloudResourceId;
        _cloudResourceType = CloudResourceType.MSGraphDriveItem;
        _source = "msGraph";
        // The machine starts in Idle, and only StartingSubscription leaves it.
        _stateMachine = new StateMachine<NotificationChannelHandlerState, NotificationChannelHandlerTrigger>(NotificationChannelHandlerState.Idle);
        _stateMachine.OnTransitioned(OnTransitioned);
        // Triggers that the current state does not permit are logged and dropped instead of
        // throwing. Late timer and webhook triggers rely on this.
        _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

        // Configure Idle state
        _stateMachine
            .Configure(NotificationChannelHandlerState.Idle)
            .OnEntry(OnEnterIdle)
            .Permit(NotificationChannelHandlerTrigger.StartingSubscription, NotificationChannelHandlerState.Active);

        // Configure Active state
        _stateMachine.Configure(NotificationChannelHandlerState.Active)
            .InitialTransition(NotificationChannelHandlerState.Active_RequestSubscription)
            .OnExitAsync(OnExitActiveAsync)
            .Permit(NotificationChannelHandlerTrigger.StoppingSubscription, NotificationChannelHandlerState.Idle);

        // Configure substates of Active state
        _stateMachine.Configure(NotificationChannelHandlerState.Active_RequestSubscription)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .OnEntryAsync(OnEnterActive_RequestSubscriptionAsync)
            .Permit(NotificationChannelHandlerTrigger.ObtainedSubscriptionPlaceholder, NotificationChannelHandlerState.Active_RemoteSubscriptionActions)
            .Permit(NotificationChannelHandlerTrigger.WaitingConfirmation, NotificationChannelHandlerState.Active_WaitConfirmation)
            .Permit(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, NotificationChannelHandlerState.Active_TempError)
            .Permit(NotificationChannelHandlerTrigger.PersistentErrorOccurred, NotificationChannelHandlerState.PersistentError);

        // Entered only when the service returned a placeholder without a subscription. Here the
        // handler itself creates the remote subscription.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_RemoteSubscriptionActions)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .OnEntryAsync(OnEnterActive_RemoteSubscriptionActions)
            .Permit(NotificationChannelHandlerTrigger.WaitingConfirmation, NotificationChannelHandlerState.Active_WaitConfirmation)
            .Permit(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, NotificationChannelHandlerState.Active_TempError)
            .Permit(NotificationChannelHandlerTrigger.PersistentErrorOccurred, NotificationChannelHandlerState.PersistentError);
            
        // Confirmation can be reported either by the webhook or by the flag already set on entry.
        // A timeout goes to Expired.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_WaitConfirmation)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .OnEntry(OnEnterActive_WaitConfirmation)
            .OnExit(OnExitActive_WaitConfirmation)
            .Permit(NotificationChannelHandlerTrigger.SubscriptionConfirmed, NotificationChannelHandlerState.Active_Subscribed)
            .Permit(NotificationChannelHandlerTrigger.SubscriptionNotConfirmed, NotificationChannelHandlerState.Active_Expired);
            
        // Owns the expiry check timer. Leaving either nested substate for Expired stops that
        // timer.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_Subscribed)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .InitialTransition(NotificationChannelHandlerState.Active_Subscribed_WaitNotifications)
            .OnEntry(OnEnterActive_Subscribed)
            .OnExit(OnExitActive_Subscribed);

        // Each notification re-enters this state, which restarts the health-check countdown. A
        // health check therefore happens only after HealthCheckInterval without notifications.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_Subscribed_WaitNotifications)
            .SubstateOf(NotificationChannelHandlerState.Active_Subscribed)
            .OnEntry(OnEnterActive_Subscribed_WaitNotifications)
            .OnExit(OnExitActive_Subscribed_WaitNotifications)
            .Permit(NotificationChannelHandlerTrigger.HealthCheckRequested, NotificationChannelHandlerState.Active_Subscribed_HealthCheck)
            .Permit(NotificationChannelHandlerTrigger.SubscriptionTimedOut, NotificationChannelHandlerState.Active_Expired)
            .PermitReentry(NotificationChannelHandlerTrigger.SubscriptionNotification);

        // A health check re-registers the channel and waits for a fresh confirmation. Success
        // returns to WaitNotifications.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_Subscribed_HealthCheck)
            .SubstateOf(NotificationChannelHandlerState.Active_Subscribed)
            .OnEntryAsync(OnEnterActive_Subscribed_HealthCheck)
            .OnExit(OnExitActive_Subscribed_HealthCheck)
            .Permit(NotificationChannelHandlerTrigger.SubscriptionConfirmed, NotificationChannelHandlerState.Active_Subscribed_WaitNotifications)
            .Permit(NotificationChannelHandlerTrigger.SubscriptionNotConfirmed, NotificationChannelHandlerState.Active_Expired);

        // Expired always resets to Idle. Exiting Active then clears the channel and the ids.
        _stateMachine.Configure(NotificationChannelHandlerState.Active_Expired)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .OnEntry(OnEnterActive_Expired)
            .Permit(NotificationChannelHandlerTrigger.ResetFlow, NotificationChannelHandlerState.Idle);

        // The TempError trigger carries an optional retry delay, which is forwarded to
        // TempErrorEvent.
        var temporaryErrorTrigger = _stateMachine.SetTriggerParameters<TimeSpan?>(NotificationChannelHandlerTrigger.TemporaryErrorOccurred);
        _stateMachine.Configure(NotificationChannelHandlerState.Active_TempError)
            .SubstateOf(NotificationChannelHandlerState.Active)
            .OnEntryFrom(temporaryErrorTrigger, OnEnterActive_TempError)
            .Permit(NotificationChannelHandlerTrigger.ResetFlow, NotificationChannelHandlerState.Idle);

        // PersistentError is outside Active and permits no triggers. Every later trigger,
        // including StartingSubscription, is logged and ignored.
        _stateMachine.Configure(NotificationChannelHandlerState.PersistentError)
            .OnEntry(OnEnterPersistentError);

        // All three timers fire once. The expiry timer is re-armed by its own handler, and the
        // others are started by state entry handlers.
        _subscriptionExpiryCheckTimer = new System.Timers.Timer
        {
            AutoReset = false
        };
        _subscriptionExpiryCheckTimer.Elapsed += OnSubscriptionExpiryCheckTimerElapsed;

        _confirmationTimer = new System.Timers.Timer(_options.ConfirmationTimeoutInterval)
        {
            AutoReset = false
        };
        _confirmationTimer.Elapsed += OnConfirmationTimerElapsed;
        
        _healthCheckTimer = new System.Timers.Timer(_options.HealthCheckInterval)
        {
            AutoReset = false
        };
        _healthCheckTimer.Elapsed += OnHealthCheckTimerElapsed;
    }

    /// <summary>
    /// Triggers from callers and the timers arrive on different threads; they fire one at a time,
    /// in arrival order. Triggers fired from state actions stay direct.
    /// </summary>
    private async Task FireSerializedAsync(NotificationChannelHandlerTrigger trigger)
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

    /// <summary>
    /// Logs the state machine transition
    /// </summary>
    /// <param name="transition"></param>
    private void OnTransitioned(StateMachine<NotificationChannelHandlerState, NotificationChannelHandlerTrigger>.Transition transition)
    {
        _logger.WriteTrace($"NotificationChannelHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
    }
    
    /// <summary>
    /// Logs unsupported transitions
    /// </summary>
    /// <param name="state"></param>
    /// <param name="trigger"></param>
    private void OnUnhandledTransition(NotificationChannelHandlerState state, NotificationChannelHandlerTrigger trigger)
    {
        _logger.WriteTrace($"NotificationChannelHandler ignoring transition from {state} via {trigger} because it is not allowed");
    }

    #region Entry and exit handlers for state machine

    /// <summary>
    /// Entry handler for the Idle state.
    /// </summary>
    private void OnEnterIdle()
    {
        IdleEvent?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Exit handler for the Active state.
    /// </summary>
    private async Task OnExitActiveAsync()
    {
        // Wait for the remote subscription actions to finish or be cancelled
        try
        {
            // Leaving Active must not abandon a running remote subscription task. On failure that
            // task removes the cloud subscription it created.
            await WaitForRemoteSubscriptionActions();
        }
        catch (NotificationChannelHandlerCloudSubscriptionForbiddenException e)
        {
            _logger.WriteDebug($"NotificationChannelHandler cloud subscription forbidden exception thrown in remote subscription actions: {e.Message} - future subscription requests will indicate passive subscriber");
            // Recorded so the next RequestSubscription declares this caller a passive subscriber.
            _cloudSubscriptionForbidden = true;
        }
        catch (TaskCanceledException)
        {
            // Not a problem
        }
        catch (Exception e)
        {
            _logger.WriteDebug($"NotificationChannelHandler exception thrown in remote subscription actions: {e.Message}");
        }
        
        // Clear the notification channel
        await ClearNotificationChannel();
        
        // Reset after the channel is cleared, because ClearNotificationChannel still needs the
        // channel id.
        _notificationChannelId = string.Empty;
        _placeholderId = Guid.Empty;
        _idealRemoteSubscriptionExpiry = new TimeSpan();     
        _subscriptionReceived = false;
        _subscriptionConfirmed = false;        
    }

    /// <summary>
    /// Call Bifrost API to request a or update subscription
    /// </summary>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    private async Task OnEnterActive_RequestSubscriptionAsync()
    {
        try
        {
            lock (_lockObject)
            {
                // Cleared under the lock, so a confirmation from an earlier round does not count
                // for this one.
                _subscriptionReceived = false;
                _subscriptionConfirmed = false;
            }

            if (NotificationChannelIdDelegate is null)
            {
                throw new Exception($"Unable to request subscription because the required delegate is not set");
            }
            
            // A fresh channel id is read on every request round.
            _notificationChannelId = NotificationChannelIdDelegate();

            var isPassiveSubscriber = await GetIsPassiveSubscriber();
            
            _logger.WriteDebug($"NotificationChannelHandler requesting subscription: isPassiveSubscriber={isPassiveSubscriber}, notificationChannelId={_notificationChannelId}");
            
            var requestSubscriptionResponse = await RequestSubscription(isPassiveSubscriber);

            if (requestSubscriptionResponse.Subscription is not null)
            {
                // An expiry that is already past is treated as a temporary error rather than a
                // subscription.
                if (requestSubscriptionResponse.Subscription.ExpiryTS < DateTime.UtcNow)
                {
                    _logger.WriteWarning($"NotificationChannelHandler received expiry timestamp in the past ({requestSubscriptionResponse.Subscription.ExpiryTS}) when requesting subscription - setting temporary error state");
                    await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, (TimeSpan?)null);
                    return;
                }
                _subscriptionExpiry = requestSubscriptionResponse.Subscription.ExpiryTS;
                _subscriptionReceived = true;
            }

            if (requestSubscriptionResponse.Placeholder is not null)
            {
                // With strict set, a null or past ideal expiry throws ArgumentException. The
                // general catch below turns that into a persistent error.
                _idealRemoteSubscriptionExpiry = CalculateTimeout(requestSubscriptionResponse.Placeholder.IdealRemoteExpiryTS, "ideal remote expiry timestamp", _options.IdealSubscriptionTimeoutInterval, true);
                _placeholderId = requestSubscriptionResponse.Placeholder.Id;
            }
            
            if (requestSubscriptionResponse.Subscription is not null)
            {
                _logger.WriteDebug($"NotificationChannelHandler received a subscription: subscriptionExpiry={_subscriptionExpiry} (duration: {_subscriptionExpiry - DateTime.UtcNow})");

                // A subscription together with a placeholder means the remote actions run in the
                // background while confirmation is awaited. Their result is collected only when
                // Active is exited.
                if (requestSubscriptionResponse.Placeholder is not null)
                {
                    // Grab the subscription and update the placeholder after processing the response
                    StartRemoteSubscriptionActions();
                }
                
                // The placeholder-only case below must not run when a subscription was also
                // returned.
                await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.WaitingConfirmation);
                return;
            }

            if (requestSubscriptionResponse.Placeholder is not null)
            {
                _logger.WriteDebug($"NotificationChannelHandler received a subscription placeholder: placeholderId={_placeholderId}, idealRemoteSubscriptionExpiry={_idealRemoteSubscriptionExpiry}");
                
                await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.ObtainedSubscriptionPlaceholder);
                return;
            }

            // Neither a subscription nor a placeholder means nothing can progress this round.
            _logger.WriteWarning("NotificationChannelHandler did not receive a subscription and was not asked to update a placeholder - setting temporary error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, (TimeSpan?)null);
        }
        catch (NotificationChannelHandlerTemporaryErrorException e)
        {
            _logger.WriteWarning($"NotificationChannelHandler request exception thrown in OnEnterActive_RequestSubscriptionAsync: {e.Message} - setting temporary error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, e.RetryDelayOverride);
        }
        catch (NotificationChannelHandlerPersistentErrorException e)
        {
            _logger.WriteError($"NotificationChannelHandler request exception thrown in OnEnterActive_RequestSubscriptionAsync: {e.Message} - setting persistent error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.PersistentErrorOccurred);
        }
        catch (Exception e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown in OnEnterActive_RequestSubscriptionAsync: {e.Message} - setting persistent error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.PersistentErrorOccurred);
        }
    }

    /// <summary>
    /// Entry handler for the Active_RemoteSubscriptionActions state.
    /// </summary>
    private async Task OnEnterActive_RemoteSubscriptionActions()
    {
        // Reuses a running task if one already exists.
        StartRemoteSubscriptionActions();
        
        try
        {
            // The expiry returned by the placeholder update replaces anything set earlier.
            _subscriptionExpiry = (await WaitForRemoteSubscriptionActions()).SubscriptionExpiry;
            _subscriptionReceived = true;

            _logger.WriteDebug($"NotificationChannelHandler updated subscription placeholder successfully: subscriptionExpiry={_subscriptionExpiry} (duration: {_subscriptionExpiry - DateTime.UtcNow})");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.WaitingConfirmation);
        }
        catch (NotificationChannelHandlerCloudSubscriptionForbiddenException e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown in OnEnterActive_RemoteSubscriptionActions: {e.Message} - setting temporary error state, will retry as passive subscriber");
            // Retried as a temporary error. The flag makes the retry a passive subscription
            // request.
            _cloudSubscriptionForbidden = true;
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, (TimeSpan?)null);
        }
        catch (NotificationChannelHandlerTemporaryErrorException e)
        {
            _logger.WriteWarning($"NotificationChannelHandler exception thrown in OnEnterActive_RemoteSubscriptionActions: {e.Message} - setting temporary error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.TemporaryErrorOccurred, e.RetryDelayOverride);
        }
        catch (NotificationChannelHandlerPersistentErrorException e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown in OnEnterActive_RemoteSubscriptionActions: {e.Message} - setting persistent error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.PersistentErrorOccurred);
        }
        catch (Exception e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown in OnEnterActive_RemoteSubscriptionActions: {e.Message} - setting persistent error state");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.PersistentErrorOccurred);
        }
    }

    /// <summary>
    /// Starts the remote subscription actions task if not already started.
    /// </summary>
    private void StartRemoteSubscriptionActions()
    {
        // Prevents a second cloud subscription from being created while one is in flight.
        if (_remoteSubscriptionActionsTask is not null)
        {
            return;
        }

        _remoteSubscriptionActionsTask = RemoteSubscriptionActions();
    }

    /// <summary>
    /// Wait for the remote subscription actions task to finish and return the result.
    /// </summary>
    /// <returns></returns>
    /// <exception cref="TaskCanceledException"></exception>
    private async Task<RemoteSubscriptionActionsResult> WaitForRemoteSubscriptionActions()
    {
        if (_remoteSubscriptionActionsTask is null)
        {
            // Thrown when no task is running. OnExitActiveAsync treats this as normal.
            throw new TaskCanceledException("Remote subscription actions task is not running");
        }
        
        try
        {
            return await _remoteSubscriptionActionsTask;
        }
        finally
        {
            // Cleared in finally even on failure, so a later round can start a new task.
            _remoteSubscriptionActionsTask = null;
        }
    }

    /// <summary>
    /// Class to hold the result of the remote subscription actions.
    /// </summary>
    private class RemoteSubscriptionActionsResult
    {
        public required DateTime SubscriptionExpiry { get; init; }
    }

    /// <summary>
    /// Perform the remote subscription actions - request a remote subscription and update the placeholder
    /// </summary>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    private async Task<RemoteSubscriptionActionsResult> RemoteSubscriptionActions()
    {
        // Becomes true once the placeholder owns the remote subscription. After that point a
        // failure must not unsubscribe it.
        bool remoteSubscriptionDelegated = false;
        var remoteSubscriptionId = string.Empty;
        
        try
        {
            _logger.WriteDebug("NotificationChannelHandler requesting cloud subscription");

            var cloudSubscription = await RequestCloudSubscription();

            if (string.IsNullOrEmpty(cloudSubscription.SubscriptionId))
            {
                throw new NotificationChannelHandlerTemporaryErrorException("NotificationChannelHandler received empty cloud subscription ID");
            }
            remoteSubscriptionId = cloudSubscription.SubscriptionId;

            // The expected format is an 8-digit date, a literal T, then a 6-digit time, with no
            // separators. It is read as UTC.
            if (!DateTime.TryParseExact(cloudSubscription.ExpiryTime, "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var expiryTime))
            {
                throw new NotificationChannelHandlerTemporaryErrorException($"NotificationChannelHandler received invalid cloud subscription expiry {cloudSubscription.ExpiryTime}");
            }

            _logger.WriteDebug($"NotificationChannelHandler received cloud subscription with id {remoteSubscriptionId} and expiry time {cloudSubscription.ExpiryTime}");
            _logger.WriteDebug($"NotificationChannelHandler updating subscription placeholder {_placeholderId}");

            var updateSubscriptionPlaceholderResponse = await UpdateSubscriptionPlaceholder(remoteSubscriptionId, expiryTime);
            // Set before the expiry check, so a past expiry below still leaves the remote
            // subscription in place.
            remoteSubscriptionDelegated = true;
            
            if (updateSubscriptionPlaceholderResponse.Subscription.ExpiryTS < DateTime.UtcNow)
            {
                throw new NotificationChannelHandlerTemporaryErrorException($"NotificationChannelHandler received expiry timestamp in the past ({updateSubscriptionPlaceholderResponse.Subscription.ExpiryTS})");
            }
            
            _logger.WriteDebug("NotificationChannelHandler updated subscription placeholder successfully");

            return new RemoteSubscriptionActionsResult { SubscriptionExpiry = updateSubscriptionPlaceholderResponse.Subscription.ExpiryTS };
        }
        catch(Exception)
        {
            // A cloud subscription that was created but never handed to the placeholder is removed
            // before the error is rethrown.
            if (!remoteSubscriptionDelegated && !string.IsNullOrEmpty(remoteSubscriptionId))
            {
                // Unsubscribe from the temporary remote subscription
                if (CloudUnsubscribeDelegate is null)
                {
                    // This replaces the original exception with a persistent error.
                    throw new NotificationChannelHandlerPersistentErrorException($"Unable to clear dangling remote subscription because the required delegate is not set");
                }

                _logger.WriteDebug($"NotificationChannelHandler clearing dangling remote subscription {remoteSubscriptionId}");
                await CloudUnsubscribeDelegate(remoteSubscriptionId);
            }
        
            throw;
        }
    }
    
    /// <summary>
    /// Waiting for confirmation, start the confirmation timer.
    /// </summary>
    private void OnEnterActive_WaitConfirmation()
    {
        lock(_lockObject)
        {
            // A confirmation received during earlier substates was ignored by the state machine
            // but recorded in the flag. It is replayed here.
            if (_subscriptionConfirmed)
            {
                _logger.WriteDebug("NotificationChannelHandler subscription already confirmed, skip wait confirmation");
                // Fired without awaiting from inside an entry handler. Stateless queues it to run
                // after the current transition.
                _ = _stateMachine.FireAsync(NotificationChannelHandlerTrigger.SubscriptionConfirmed);
                return;
            }
        }
        
        _confirmationTimer.Start();
    }

    /// <summary>
    /// Confirmation received or not, stop the confirmation timer.
    /// </summary>
    private void OnExitActive_WaitConfirmation()
    {
        _confirmationTimer.Stop();
    }

    /// <summary>
    /// Make a subscription placeholder request to the Bifrost API
    /// </summary>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    private async Task<RequestSubscriptionResponse> RequestSubscription(bool isPassiveSubscriber)
    {
        // Request subscription
        var request = new RequestSubscriptionRequest
        {
            ResourceId = _cloudResourceId,
            CloudResourceType = _cloudResourceType,
            ChannelId = _notificationChannelId,
            Source = _source,
            CallerIsPassiveSubscriber = isPassiveSubscriber
        };
        var result = await _bifrostApiService.RequestSubscription(request, _tenancyId, _applicationId);

        // Success with a null result is not accepted and falls to a persistent error below.
        if (result.ResponseStatus == BifrostStatus.Success && result.Result is not null)
        {
            return result.Result;
        }
        
        switch (result.ResponseStatus)
        {
            case BifrostStatus.UnknownError:
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from request subscription");
            case BifrostStatus.Spawned:
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from request subscription");
            case BifrostStatus.Unauthorized:
            // Authentication failures are retried after AuthenticationFailureRetryDelay instead of
            // the default delay.
            case BifrostStatus.Forbidden:
                // Temp error to take account of possible timing for identity availability
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from request subscription", _options.AuthenticationFailureRetryDelay);
            case BifrostStatus.Success:
                throw new NotificationChannelHandlerPersistentErrorException($"Success response with null from request subscription");
            default:
                throw new NotificationChannelHandlerPersistentErrorException($"{result.ResponseStatus} from request subscription");
        }
    }
    
    /// <summary>
    /// Request a cloud subscription by calling the cloud subscribe delegate
    /// </summary>
    /// <returns></returns>
    /// <exception cref="NotificationChannelHandlerPersistentErrorException"></exception>
    /// <exception cref="NotificationChannelHandlerCloudSubscriptionForbiddenException"></exception>
    /// <exception cref="NotificationChannelHandlerTemporaryErrorException"></exception>
    private async Task<CloudSubscriptionResult> RequestCloudSubscription()
    {
        // Request cloud subscription
        if (CloudSubscribeDelegate is null)
        {
            throw new NotificationChannelHandlerPersistentErrorException("Unable to request cloud subscription because the required delegate is not set");
        }

        // An unset client state is sent as an empty string. The placeholder update passes it
        // through unchanged.
        var result = await CloudSubscribeDelegate(_webHookUrl, _idealRemoteSubscriptionExpiry, _clientState ?? string.Empty);
        
        switch (result.Error)
        {
            case CloudSubscriptionError.Undefined:
                return result;
            case CloudSubscriptionError.Forbidden:
                throw new NotificationChannelHandlerCloudSubscriptionForbiddenException("Forbidden response from request cloud subscription");
            case CloudSubscriptionError.Temporary:
                throw new NotificationChannelHandlerTemporaryErrorException("Temporary error from request cloud subscription");
            default:
                throw new NotificationChannelHandlerPersistentErrorException("Persistent error from request cloud subscription");
        }
    }
    
    /// <summary>
    /// Make an update subscription placeholder request to the Bifrost API
    /// </summary>
    /// <param name="remoteSubscriptionId"></param>
    /// <param name="remoteSubscriptionExpiry"></param>
    /// <returns></returns>
    /// <exception cref="NotificationChannelHandlerPersistentErrorException"></exception>
    /// <exception cref="NotificationChannelHandlerTemporaryErrorException"></exception>
    private async Task<UpdateSubscriptionPlaceholderResponse> UpdateSubscriptionPlaceholder(string remoteSubscriptionId, DateTimeOffset remoteSubscriptionExpiry)
    {
        // Update subscription placeholder
        var request = new UpdateSubscriptionPlaceholderRequest
        {
            PlaceholderId = _placeholderId,
            CloudResourceType = _cloudResourceType,
            ResourceId = _cloudResourceId,
            ClientState = _clientState,
            RemoteSubscriptionId = remoteSubscriptionId,
            RemoteSubscriptionExpiryTS = remoteSubscriptionExpiry.UtcDateTime
        };
        var result = await _bifrostApiService.UpdateSubscriptionPlaceholder(request, _tenancyId, _applicationId);
        
        if (result.ResponseStatus == BifrostStatus.Success && result.Result is not null)
        {
            return result.Result;
        }
        
        switch (result.ResponseStatus)
        {
            case BifrostStatus.UnknownError:
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from update subscription placeholder");
            case BifrostStatus.Spawned:
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from update subscription placeholder");
            // PreconditionFailed is retried as a temporary error.
            case BifrostStatus.PreconditionFailed:
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from update subscription placeholder");
            case BifrostStatus.Unauthorized:
            case BifrostStatus.Forbidden:
            case BifrostStatus.NotFound:
                // Temp error to account for possibility that the loss of the placeholder 
                // has resulted from a delayed recoreation of the placeholder after subscription close to expiry has cleared the hosting
                // Hopefully it can be recovered since the remote subscription has not yet been ratified
                throw new NotificationChannelHandlerTemporaryErrorException($"{result.ResponseStatus} from update subscription placeholder", _options.AuthenticationFailureRetryDelay);
            case BifrostStatus.Success:
                throw new NotificationChannelHandlerPersistentErrorException($"Success response with null from update subscription placeholder");
            default:
                throw new NotificationChannelHandlerPersistentErrorException($"{result.ResponseStatus} from update subscription placeholder");
        }
    }
    
    /// <summary>
    /// Reinstate the notification channel via the Bifrost data store
    /// </summary>
    /// <returns></returns>
    private async Task<bool> RegisterNotificationChannelAsync()
    {
        var request = new NotificationChannelRequest
        {
            ChannelId = _notificationChannelId,
            CloudResourceId = _cloudResourceId,
            Source = _source,
            CloudResourceType = _cloudResourceType
        };
        var status = await _bifrostApiService.RegisterNotificationChannel(request, _tenancyId, _applicationId);
        return status == BifrostStatus.Success;
    }
    
    /// <summary>
    /// Delete the notification channel via the Bifrost data store
    /// </summary>
    /// <returns></returns>
    private async Task<bool> UnregisterNotificationChannelAsync()
    {
        var request = new NotificationChannelRequest
        {
            ChannelId = _notificationChannelId,
            CloudResourceId = _cloudResourceId,
            Source = _source,
            CloudResourceType = _cloudResourceType
        };
        var status = await _bifrostApiService.UnregisterNotificationChannel(request, _tenancyId, _applicationId);
        return status == BifrostStatus.Success;
    }
    
    /// <summary>
    /// Clear the notification channel
    /// </summary>
    /// <returns></returns>
    private async Task ClearNotificationChannel()
    {
        try
        {
            // Nothing was registered on the backend for this round unless a subscription expiry
            // was received.
            if (!_subscriptionReceived)
            {
                return;
            }
            
            _logger.WriteDebug($"NotificationChannelHandler clearing notification channel {_notificationChannelId}");
            var succeeded = await UnregisterNotificationChannelAsync();

            // Failure is only logged. Leaving Active proceeds either way.
            if (!succeeded)
            {
                _logger.WriteWarning($"NotificationChannelHandler error during unregistering the notification channel for {_notificationChannelId}");
            }
        }
        catch (Exception e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown during unregistering the notification channel for {_notificationChannelId}: {e.Message}");
        }
    }
    
    /// <summary>
    /// Determine if the caller should be acting as a passive subscriber (i.e. notifications but no cloud subscription)
    /// </summary>
    /// <returns></returns>
    private async Task<bool> GetIsPassiveSubscriber()
    {
        // If the cloud subscription has been forbidden, act as a passive subscriber to avoid errors
        if (_cloudSubscriptionForbidden)
        {
            return true;
        }

        // This exception reaches the general catch in RequestSubscription and becomes a persistent
        // error.
        if (CloudSubscriptionPossibleDelegate is null)
        {
            throw new Exception($"Unable to check if cloud subscription is possible because the required delegate is not set");
        }
        
        // Passive subscriber is as active but no cloud subscription -
        return !await CloudSubscriptionPossibleDelegate();
    }

    /// <summary>
    /// Entry handler for the Active_Subscribed state.
    /// </summary>
    private void OnEnterActive_Subscribed()
    {
        _logger.WriteDebug($"NotificationChannelHandler active subscription is started with expiry time {_subscriptionExpiry} (duration: {_subscriptionExpiry - DateTime.UtcNow})");

        // Start the subscription timer
        if (!StartSubscriptionExpiryTimer())
        {
            // Subscription already expired, so transition to expired state
            _logger.WriteDebug($"NotificationChannelHandler entered active subscription state but subscription is already expired");
            // Only WaitNotifications permits SubscriptionTimedOut. This fires after the initial
            // transition into it.
            _ = _stateMachine.FireAsync(NotificationChannelHandlerTrigger.SubscriptionTimedOut);
            return;
        }
        
        // Subscription is active, to begin receiving notifications
        ActiveEvent?.Invoke(this, EventArgs.Empty);
    }
    
    /// <summary>
    /// Exit handler for the Active_Subscribed state.
    /// </summary>
    private void OnExitActive_Subscribed()
    {
        _logger.WriteDebug($"NotificationChannelHandler active subscription is finished");
        _subscriptionExpiryCheckTimer.Stop();
    }

    /// <summary>
    /// Entry handler for the Active_Subscribed_WaitNotifications state.
    /// </summary>
    private void OnEnterActive_Subscribed_WaitNotifications()
    {
        // Stop before Start restarts the full interval on every re-entry.
        _healthCheckTimer.Stop();
        _healthCheckTimer.Start(); 
    }
    
    /// <summary>
    /// Exit handler for the Active_Subscribed_WaitNotifications state.
    /// </summary>
    private void OnExitActive_Subscribed_WaitNotifications()
    {
        _healthCheckTimer.Stop();
    }
        
    /// <summary>
    /// Entry handler for the Active_Subscribed_HealthCheck state.
    /// </summary>
    private async Task OnEnterActive_Subscribed_HealthCheck()
    {
        try
        {
            lock (_lockObject)
            {
                // Cleared so the next ConfirmNotificationSubscription call is processed instead of
                // being skipped as a duplicate.
                _subscriptionConfirmed = false;
            }
            
            // try reinstating the notification channel
            _logger.WriteDebug($"NotificationChannelHandler requesting subscription health-check");
            var registered = await RegisterNotificationChannelAsync();
            if (!registered)
            {
                _logger.WriteWarning($"NotificationChannelHandler subscription health-check request failed");
                await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.SubscriptionNotConfirmed);
            }
            else
            {
                _logger.WriteDebug($"NotificationChannelHandler subscription health-check requested, wait for subscription confirmation");
                // The confirmation timer is reused here. OnExitActive_Subscribed_HealthCheck stops
                // it, and on elapse SubscriptionNotConfirmed leads to Expired.
                _confirmationTimer.Start();
            }
        }
        catch(Exception e)
        {
            _logger.WriteError($"NotificationChannelHandler exception thrown in OnEnterActive_Subscribed_HealthCheck: {e.Message}");
            await _stateMachine.FireAsync(NotificationChannelHandlerTrigger.SubscriptionNotConfirmed);
        }
    }
    
    /// <summary>
    /// Exit handler for the Active_Subscribed_HealthCheck state.
    /// </summary>
    private void OnExitActive_Subscribed_HealthCheck()
    {
        _confirmationTimer.Stop();
    }
    
    /// <summary>
    /// Entry handler for the Expired state.
    /// </summary>
    private void OnEnterActive_Expired()
    {
        // Raised before the reset, so listeners see Expired before Idle.
        ExpiredEvent?.Invoke(this, EventArgs.Empty);
        
        // reset the flow
        _ = _stateMachine.FireAsync(NotificationChannelHandlerTrigger.ResetFlow);
    }
    
    /// <summary>
    /// Entry handler for the Active_TempError state.
    /// </summary>
    private void OnEnterActive_TempError(TimeSpan? retryDelayOverride)
    {
        // The retry delay is null unless the error carried an override, such as the authentication
        // retry delay.
        TempErrorEvent?.Invoke(this, retryDelayOverride);
        
        // reset the flow
        _ = _stateMachine.FireAsync(NotificationChannelHandlerTrigger.ResetFlow);
    }
    
    /// <summary>
    /// Entry handler for the PersistentError state.
    /// </summary>
    private void OnEnterPersistentError()
    {
        // indicate persistent error
        PersistentErrorEvent?.Invoke(this, EventArgs.Empty);
    }

    #endregion
    
    /// <summary>
    /// Start the subscription expiry timer
    /// </summary>
    /// <returns></returns>
    private bool StartSubscriptionExpiryTimer()
    {
        // Returns false when the subscription has already expired, including when exactly zero
        // time remains.
        var subscriptionExpiryDuration = _subscriptionExpiry - DateTime.UtcNow;
        if (subscriptionExpiryDuration <= TimeSpan.Zero)
        {
            return false;
        }
        
        // Start the subscription expiry timer
        var subscriptionTimerInterval = subscriptionExpiryDuration < _options.SubscriptionExpiryCheckInterval
            ? subscriptionExpiryDuration
            : _options.SubscriptionExpiryCheckInterval;
        // The timer waits for whichever is shorter, the remaining lifetime or the check interval.
        // With 90 minutes left and a 30-minute interval it waits 30 minutes and re-arms; with 10
        // minutes left it waits 10. The interval is always positive here.
        _subscriptionExpiryCheckTimer.Interval = subscriptionTimerInterval.TotalMilliseconds;
        _subscriptionExpiryCheckTimer.Start();
        return true;
    }

    /// <summary>
    /// Handler for cloud resource subscription expiry timer event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSubscriptionExpiryCheckTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        // Check if subscription has expired
        if (!StartSubscriptionExpiryTimer())
        {
            _logger.WriteDebug($"NotificationChannelHandler subscription has expired");
            // Only WaitNotifications permits this trigger. In any other substate it is logged and
            // ignored.
            _ = FireSerializedAsync(NotificationChannelHandlerTrigger.SubscriptionTimedOut);
        }
    }
    
    /// <summary>
    /// Handler for subscription confirmation timeout event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnConfirmationTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        _logger.WriteError($"NotificationChannelHandler subscription is not confirmed in expected time");
        // Leads to Expired from WaitConfirmation or HealthCheck. In other states it is ignored.
        _ = FireSerializedAsync(NotificationChannelHandlerTrigger.SubscriptionNotConfirmed);
    }

    /// <summary>
    /// Handler for subscription health check timeout event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnHealthCheckTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        _logger.WriteDebug($"NotificationChannelHandler subscription health check is expected");
        _ = FireSerializedAsync(NotificationChannelHandlerTrigger.HealthCheckRequested);
    }
    
    /// <summary>
    /// Calculate timeout duration from a given timeout timestamp and default time span
    /// </summary>
    /// <param name="timeout"></param>
    /// <param name="description"></param>
    /// <param name="defaultValue"></param>
    /// <param name="strict"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    private TimeSpan CalculateTimeout(DateTime? timeout, string description, TimeSpan defaultValue, bool strict)
    {
        if (timeout is null)
        {
            if (strict)
            {
                throw new ArgumentException($"NotificationChannelHandler received null {description}");
            }
            
            _logger.WriteDebug($"NotificationChannelHandler received null {description} - using default timespan");
            return defaultValue;
        }
        
        if (timeout.Value < DateTime.UtcNow)
        {
            if (strict)
            {
                throw new ArgumentException($"NotificationChannelHandler received {description} in the past ({timeout.Value})");
            }
            
            _logger.WriteDebug($"NotificationChannelHandler received {description} in the past - using default timespan");
            return defaultValue;
        }

        // Returns the time remaining until the timestamp. A timestamp 45 minutes ahead gives about
        // 45 minutes.
        return timeout.Value.Subtract(DateTime.UtcNow);
    }
    
    /// <summary>
    /// Start the subscription flow
    /// </summary>
    public void StartSubscription()
    {
        // Fire-and-forget. Calling this outside Idle is logged and ignored.
        _ = FireSerializedAsync(NotificationChannelHandlerTrigger.StartingSubscription);
    }

    /// <summary>
    /// Stop the subscription flow
    /// </summary>
    public void StopSubscription()
    {
        _ = FireSerializedAsync(NotificationChannelHandlerTrigger.StoppingSubscription);
    }

    /// <summary>
    /// Confirm notification subscription
    /// </summary>
    public void ConfirmNotificationSubscription()
    {
        lock(_lockObject)
        {
            if (_subscriptionConfirmed)
            {
                // already confirmed, no need to process...
                return;
            }
            
            _logger.WriteDebug($"NotificationChannelHandler received confirm subscription notification");
            _subscriptionConfirmed = true;
            // Fired while the lock is held, so the flag and the trigger are set together relative
            // to WaitConfirmation's check of the flag.
            _ = FireSerializedAsync(NotificationChannelHandlerTrigger.SubscriptionConfirmed);
        }
    }

    /// <summary>
    /// Notification received for the cloud resource subscription
    /// </summary>
    public void NotificationReceived()
    {
        _logger.WriteDebug($"NotificationChannelHandler received drive notification");
        // Only WaitNotifications handles this trigger, by re-entering itself. Elsewhere it is
        // ignored.
        _ = FireSerializedAsync(NotificationChannelHandlerTrigger.SubscriptionNotification);
    }
}
