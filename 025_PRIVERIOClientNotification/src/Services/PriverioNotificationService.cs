using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using PRIVERIO.Client.Notification.CustomEventArgs;
using PRIVERIO.Client.DomainModel.Models;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Generated.Config;

namespace PRIVERIO.Client.Notification.Services
{
    /// <summary>
    /// Client-side notification service for connected-mode synchronization.
    /// Handles local subscription management with PRIVERIO APIs, WNS channel lifecycle,
    /// and coordinates with the PRIVERIO backend for push notification delivery.
    /// </summary>
    [Lifetime(PRIVERIO.Client.Common.Enums.RegistryLifetime.SINGLETON)]
    public class PriverioNotificationService : IPriverioNotificationService
    {
        private readonly ILog _logger;
        private readonly IBifrostApiService _bifrostApiService;
        private readonly IConfig _config;
        private readonly IHandlerFactory _handlerFactory;
        private readonly IUITelemetry _uiTelemetryService;
        private readonly IOptions<CloudResourceHandlerOptions> _cloudResourceHandlerOptions;
        private readonly IOptions<NotificationChannelHandlerOptions> _notificationChannelHandlerOptions;
        private readonly IOptions<PriverioEndpointHandlerOptions> _priverioEndpointHandlerOptions;

        // Interfaces/Managers inherited from the HandlerFactory with options coming from here
        // together with static dependencies
        private readonly INotificationSystemHandler _notificationSystemHandler;
        
        /// <summary>
        /// Guards the three handler and endpoint lists and _systemOnline; every read or walk of
        /// those lists happens under this lock.
        /// </summary>
        private readonly object _lockObject = new();
        private readonly List<IEndpoint> _endpoints = new();
        private readonly List<ICloudResourceHandler> _cloudResourceHandlers = new();
        private readonly List<IPriverioEndpointHandler> _priverioEndpointHandlers = new();
        
        /// <summary>
        /// Starts as online, so handlers get no SystemOnline or SystemOffline call until the first
        /// connectivity event arrives.
        /// </summary>
        private bool _systemOnline = true;

        /// <summary>
        /// Initializes a new instance of the PriverioNotificationService
        /// </summary>
        /// <param name="log">Logger instance for diagnostic output</param>
        /// <param name="config">Configuration settings for the PRIVERIO client</param>
        /// <param name="bifrostApiService">Service for subscription operations with cloud resources</param>
        /// <param name="notifyApiService">Service for Windows notification subsystem interactions</param>
        /// <param name="handlerFactory">Factory for creating notification subsystem handlers</param>
        /// <param name="connectivityHelper">Helper for monitoring network connectivity changes</param>
        /// <param name="uiTelemetryService">Service for telemetry and diagnostics (to send WNS telemetry)</param>
        /// <param name="notificationSystemHandlerOptions">Configuration options for the notification system handler</param>
        /// <param name="cloudResourceHandlerOptions">Configuration options for cloud resource handlers</param>
        /// <param name="notificationChannelHandlerOptions">Configuration options for notification channel handlers</param>
        /// <param name="priverioEndpointHandlerOptions">Configuration options for PRIVERIO endpoint handlers</param>
        public PriverioNotificationService(ILog log,
                                IConfig config,
                                IBifrostApiService bifrostApiService,
                                INotifyApiService notifyApiService,
                                IHandlerFactory handlerFactory,
                                IConnectivityHelper connectivityHelper,
                                IUITelemetry uiTelemetryService,
                                IOptions<NotificationSystemHandlerOptions> notificationSystemHandlerOptions,
                                IOptions<CloudResourceHandlerOptions> cloudResourceHandlerOptions,
                                IOptions<NotificationChannelHandlerOptions> notificationChannelHandlerOptions,
                                IOptions<PriverioEndpointHandlerOptions> priverioEndpointHandlerOptions)
        {
            // Every log line from this service carries the Notification/Service context, which
            // sets it apart from the handlers' own output.
            _logger = new LogWithContext(log, new LogContext() { Category = "Notification", Id = "Service" });
            _bifrostApiService = bifrostApiService;
            _config = config;
            _handlerFactory = handlerFactory;
            _uiTelemetryService = uiTelemetryService;
            _cloudResourceHandlerOptions = cloudResourceHandlerOptions;
            _notificationChannelHandlerOptions = notificationChannelHandlerOptions;
            _priverioEndpointHandlerOptions = priverioEndpointHandlerOptions;

            // Subscribe to network connectivity changes to coordinate handler responses
            connectivityHelper.OnConnectivityChange += HandleNetworkConnectivityChanged;

            // Create and configure the notification system handler that manages the underlying WNS channel
            // This handler maintains the centralized notification channel and distributes events to endpoint handlers
            _notificationSystemHandler = handlerFactory.CreateNotificationSystemHandler(_logger, notifyApiService, notificationSystemHandlerOptions.Value);

            // These events are wired only after the handler exists, so anything it raises during
            // creation is not seen here.
            _notificationSystemHandler.ReadyEvent += NotificationSystemHandlerReadyEvent;
            _notificationSystemHandler.DriveChangedEvent += NotificationSystemHandlerDriveChangedEvent;
            _notificationSystemHandler.PersistentErrorEvent += NotificationSystemHandlerPersistentErrorEvent;
            _notificationSystemHandler.ChannelRegisteredEvent += NotificationSystemHandlerRegisteredEvent;
        }

        /// <summary>
        /// Enables notification processing for this PRIVERIO client instance.
        /// Activates the notification subsystem to begin receiving push notifications for synchronization events.
        /// </summary>
        /// <param name="welteRiaNotifyAppId">Application ID for welteRiaNotify service registration</param>
        public void EnableNotifications(string welteRiaNotifyAppId)
        {
            // Activate notification processing - this starts the notification system handler
            _notificationSystemHandler.Activate(welteRiaNotifyAppId);
        }
        
        /// <summary>
        /// Disables notification processing for this PRIVERIO client instance.
        /// Stops active notification handlers and releases notification system resources.
        /// </summary>
        public void DisableNotifications()
        {
            // Deactivate the notification system handler to stop notification processing
            _notificationSystemHandler.Deactivate();
        }

        /// <summary>
        /// Adds a PRIVERIO endpoint. Endpoints of the same cloud resource share one cloud resource
        /// handler (with its notification channel handler); each endpoint gets its own PRIVERIO
        /// endpoint handler. The endpoint's active state is followed from here on.
        /// </summary>
        public void AddEndpointItem(IEndpoint endpoint, string webhookUrl, TimeSpan startupActiveDeltaPeriod, TimeSpan startupFallbackDeltaPeriod,
            TimeSpan startupNotificationPeriod, Guid tenancyId, Guid applicationId)
        {
            var cloudResourceId = endpoint.CloudResourceId;

            lock (_lockObject)
            {
                _endpoints.Add(endpoint);

                var cloudResourceHandler = _cloudResourceHandlers.FirstOrDefault(e => e.CloudResourceId == cloudResourceId);
                if (cloudResourceHandler == null)
                {
                    var notificationChannelHandler = _handlerFactory.CreateNotificationChannelHandler(_logger, cloudResourceId, webhookUrl,
                        tenancyId, applicationId, _bifrostApiService, _notificationChannelHandlerOptions.Value);
                    notificationChannelHandler.NotificationChannelIdDelegate = () => _notificationSystemHandler.Id;
                    notificationChannelHandler.CloudSubscribeDelegate = (webHookUrl, duration, clientData) =>
                        HandleCloudResourceHandlerSubscribe(cloudResourceId, webHookUrl, duration, clientData);
                    notificationChannelHandler.CloudUnsubscribeDelegate = subscriptionId => HandleCloudResourceHandlerUnsubscribe(cloudResourceId, subscriptionId);
                    notificationChannelHandler.CloudSubscriptionPossibleDelegate = () => HandleCloudSubscriptionPossible(cloudResourceId);

                    cloudResourceHandler = _handlerFactory.CreateCloudResourceHandler(_logger, cloudResourceId, notificationChannelHandler, _cloudResourceHandlerOptions.Value);
                    cloudResourceHandler.OnNotificationsActivatedEvent += HandleCloudResourceHandlerNotificationsActivated;
                    cloudResourceHandler.OnNotificationsDeactivatedEvent += HandleCloudResourceHandlerNotificationsDeactivated;
                    _cloudResourceHandlers.Add(cloudResourceHandler);

                    // A handler added after the system became ready or went offline is told the
                    // current state now, as later events only report changes.
                    if (_notificationSystemHandler.IsReady)
                        cloudResourceHandler.NotificationSystemIsReady();
                    if (!_systemOnline)
                        cloudResourceHandler.SystemOffline();
                }

                var priverioEndpointHandler = _handlerFactory.CreatePriverioEndpointHandler(_logger, endpoint.Id, cloudResourceId,
                    startupActiveDeltaPeriod, startupFallbackDeltaPeriod, startupNotificationPeriod, _priverioEndpointHandlerOptions.Value);
                priverioEndpointHandler.RequestDeltaDelegate = endpoint.RequestDelta;
                priverioEndpointHandler.SetDeltaPeriodOverrideDelegate = endpoint.SetDeltaPeriodOverride;
                priverioEndpointHandler.UnsetDeltaPeriodOverrideDelegate = endpoint.UnsetDeltaPeriodOverride;
                _priverioEndpointHandlers.Add(priverioEndpointHandler);

                if (!_systemOnline)
                    priverioEndpointHandler.SystemOffline();

                endpoint.ActiveStateChanged += (_, _) => HandleEndpointActiveStateChanged(endpoint, cloudResourceHandler, priverioEndpointHandler);

                // The endpoint may already be active, in which case no change event will come.
                if (endpoint.IsActive)
                    HandleEndpointActiveStateChanged(endpoint, cloudResourceHandler, priverioEndpointHandler);
            }
        }

        /// <summary>
        /// The endpoint handler is switched first, so it is already active when the cloud resource
        /// handler reports an existing subscription to it.
        /// </summary>
        private void HandleEndpointActiveStateChanged(IEndpoint endpoint, ICloudResourceHandler cloudResourceHandler, IPriverioEndpointHandler priverioEndpointHandler)
        {
            lock (_lockObject)
            {
                if (endpoint.IsActive)
                {
                    priverioEndpointHandler.EndpointActivated();
                    cloudResourceHandler.EndpointActivated(endpoint.Id);
                }
                else
                {
                    priverioEndpointHandler.EndpointDeactivated();
                    cloudResourceHandler.EndpointDeactivated(endpoint.Id);
                }
            }
        }

        /// <summary>
        /// Handles drive changed events from the notification system handler
        /// Distributes the event to all cloud resource handlers and priverio endpoint handlers for the resource
        /// </summary>
        /// <param name="eventArgs">Event arguments containing the cloud resource ID and the delta periods</param>
        private void NotificationSystemHandlerDriveChangedEvent(object? sender, DriveChangedEvent eventArgs)
        {
            // The flag is read on every event, so a configuration change applies to the next
            // notification without a restart.
            if (!_config.FeatureSubscriptionNotificationDeltaActions)
            {
                // Feature specific functionality disabled so nothing to do here
                _logger.WriteDebug($"Ignoring drive changed notification for {eventArgs.CloudResourceId} because FeatureSubscriptionNotificationDeltaActions is false");
                return;
            }
            
            // Handlers are called while the lock is held. A handler that blocks on another thread
            // which needs this lock would deadlock. Re-entry on the same thread is allowed,
            // because Monitor locks are reentrant.
            lock (_lockObject)
            {
                // Distribute to all priverio endpoint handlers for the resource
                foreach (var handler in _priverioEndpointHandlers.Where(e => e.CloudResourceId == eventArgs.CloudResourceId))
                {
                    // Periods arrive as whole seconds. For example, FallbackDeltaPeriod 300
                    // becomes a five-minute TimeSpan. Endpoint handlers hear of the change before
                    // cloud resource handlers do.
                    handler.NotificationReceived(TimeSpan.FromSeconds(eventArgs.FallbackDeltaPeriod),
                                                 TimeSpan.FromSeconds(eventArgs.ActiveDeltaPeriod),
                                                 TimeSpan.FromSeconds(eventArgs.NotificationPeriod));
                }
                
                // Distribute to the cloud resource handlers as well
                foreach (var handler in _cloudResourceHandlers.Where(e => e.CloudResourceId == eventArgs.CloudResourceId))
                {
                    // Trigger a synchronization attempt even though there was no subscription event per se
                    // as was the case previously
                    handler.NotificationReceived();
                }
            }
        }

        /// <summary>
        /// Notify the cloud resource handlers and priverio endpoint handlers via their confirmation method calls (to i.e., identify their subscription)
        /// of the our channel registration success (which was sent them as a parameter with the notification subsystem subscription)
        /// </summary>
        private void NotificationSystemHandlerRegisteredEvent(object? sender, ChannelRegisteredEvent eventArgs)
        {
            // Only handlers whose CloudResourceId equals the event's id are told. An id with no
            // matching handler makes this a no-op.
            lock (_lockObject)
            {
                // Distribute from the priverio endpoint handlers down, all of them for the cloud resource
                foreach (var handler in _priverioEndpointHandlers.Where(e => e.CloudResourceId == eventArgs.CloudResourceId))
                {
                    // Only the fallback period is passed on at registration. Active and
                    // notification periods come later with DriveChangedEvent.
                    handler.RegistrationSuccessReceived(TimeSpan.FromSeconds(eventArgs.FallbackDeltaPeriod));
                }
                
                // Distribute to the cloud resource handlers as well
                foreach (var handler in _cloudResourceHandlers.Where(e => e.CloudResourceId == eventArgs.CloudResourceId))
                {
                    // Unlike the drive-changed path, this confirmation is not gated by
                    // FeatureSubscriptionNotificationDeltaActions.
                    handler.ConfirmNotificationSubscription();
                }
            }
        }

        /// <summary>
        /// Notifies all cloud resource handlers about the notification system becoming available or unavailable
        /// </summary>
        /// <param name="isReady">True if the communications subsystem is available, false otherwise.</param>
        private void NotificationSystemHandlerReadyEvent(object? sender, bool isReady)
        {
            // Logged before the lock is taken, so the state change is recorded even if a handler
            // call below throws.
            _logger.WriteDebug($"Notification system state changed: isReady={isReady}");
            
            if (isReady)
            {
                // Telemetry reports 1 only on the ready transition. A not-ready event sends
                // nothing; a 0 is sent only on a persistent error.
                SendWNSTelemetry(true);
            }
            
            // Every cloud resource handler is told, whatever its resource. Endpoint handlers do
            // not get readiness events from this method.
            lock (_lockObject)
            {
                foreach (var handler in _cloudResourceHandlers)
                {
                    if (isReady)
                        handler.NotificationSystemIsReady();
                    else
                        handler.NotificationSystemIsNotReady();
                }
            }
        }

        /// <summary>
        /// Notifies all cloud resource handlers about a persistent error condition in the notification system
        /// where further inside retrying is not possible or ineffective. Outer layer will need to trigger
        /// its recovery mechanism.
        /// </summary>
        private void NotificationSystemHandlerPersistentErrorEvent(object? sender, EventArgs eventArgs)
        {
            // Telemetry goes out before the handlers run, so the status 0 is reported even if a
            // handler throws.
            _logger.WriteError("Persistent error raised in notification system");
            
            SendWNSTelemetry(false);
            
            lock (_lockObject)
            {
                foreach (var handler in _cloudResourceHandlers)
                {
                    // Handlers are expected to start their own recovery; this service does not
                    // retry the notification system.
                    handler.NotificationSystemError();
                }
            }
        }
        
        /// <summary>
        /// Handles network connectivity change events by updating internal state and coordinating
        /// the appropriate response across all cloud resource handlers. Ensures synchronized
        /// connectivity state management throughout the notification system hierarchy.
        /// </summary>
        /// <param name="sender">Network connectivity monitor</param>
        /// <param name="e">Connectivity change event arguments containing the new connection state</param>
        private void HandleNetworkConnectivityChanged(object? sender, ConnectivityChangeEventArgs e)
        {
            _logger.WriteDebug($"Network connectivity changed: IsConnected={e.IsConnected}");
            
            lock (_lockObject)
            {
                // The flag is written and the handlers are told inside one lock, so two quick
                // changes cannot reach handlers out of order. Endpoint handlers are told before
                // cloud resource handlers.
                _systemOnline = e.IsConnected;

                // Notify all PRIVERIO endpoint handlers about their respective connectivity state
                foreach (var handler in _priverioEndpointHandlers)
                {
                    if (_systemOnline)
                        handler.SystemOnline();
                    else
                        handler.SystemOffline();
                }

                // Notify all cloud resource handlers about their respective connectivity state
                foreach (var handler in _cloudResourceHandlers)
                {
                    if (_systemOnline)
                        handler.SystemOnline();
                    else
                        handler.SystemOffline();
                }
            }
        }

        /// <summary>
        /// Handles notification reception signals from cloud resource handlers by coordinating
        /// the delta behavior across all related PRIVERIO endpoint handlers. Ensures that endpoint
        /// handlers for the same cloud resource operate with synchronized notification expectations
        /// and appropriate timing coordination.
        /// </summary>
        /// <param name="sender">Cloud resource handler that received the notification</param>
        /// <param name="eventArgs">Event arguments (unused - behavior determined by handler type)</param>
        private void HandleCloudResourceHandlerNotificationsActivated(object? sender, EventArgs eventArgs)
        {
            // Signals from any sender that is not a cloud resource handler are dropped without
            // logging, because the resource id comes from the sender.
            if (sender is not ICloudResourceHandler cloudResourceHandler)
            {
                return;
            }
            
            // When the flag is off, endpoint handlers keep their current delta behaviour, because
            // no activation reaches them.
            if (!_config.FeatureSubscriptionNotificationDeltaActions)
            {
                // Feature specific functionality disabled so nothing to do here
                _logger.WriteDebug($"Ignoring notification activation for {cloudResourceHandler.CloudResourceId} because FeatureSubscriptionNotificationDeltaActions is false");
                return;
            }
            
            lock (_lockObject)
            {
                // Every endpoint handler of the same resource switches together, so one resource
                // never has endpoints in mixed modes.
                foreach (var handler in _priverioEndpointHandlers.Where(e => e.CloudResourceId == cloudResourceHandler.CloudResourceId))
                {
                    handler.SubscriptionActivated();
                }
            }
        }
        
        /// <summary>
        /// Handles notification channel deactivation signals from cloud resource handlers by
        /// coordinating delta behavior changes across all related PRIVERIO endpoint handlers.
        /// When a cloud resource handler enters fallback mode, this ensures that all endpoint
        /// handlers for the same resource switch to more frequent synchronization behavior.
        /// </summary>
        /// <param name="sender">Cloud resource handler that deactivated notifications</param>
        /// <param name="eventArgs">Event arguments (unused - behavior determined by handler type)</param>
        private void HandleCloudResourceHandlerNotificationsDeactivated(object? sender, EventArgs eventArgs)
        {
            // As with activation, only a cloud resource handler sender can name the resource whose
            // endpoints must change.
            if (sender is not ICloudResourceHandler cloudResourceHandler)
            {
                return;
            }
            
            if (!_config.FeatureSubscriptionNotificationDeltaActions)
            {
                // Feature specific functionality disabled so nothing to do here
                _logger.WriteDebug($"Ignoring notification deactivation for {cloudResourceHandler.CloudResourceId} because FeatureSubscriptionNotificationDeltaActions is false");
                return;
            }
            
            lock (_lockObject)
            {
                // Deactivation lets matching endpoint handlers return to their fallback delta
                // timing.
                foreach (var handler in _priverioEndpointHandlers.Where(e => e.CloudResourceId == cloudResourceHandler.CloudResourceId))
                {
                    handler.SubscriptionDeactivated();
                }
            }
        }

        /// <summary>
        /// Handles subscription requests from cloud resource handlers by finding an available
        /// donor endpoint for the cloud resource and delegating the actual subscription to that endpoint.
        /// </summary>
        /// <param name="cloudResourceId">Cloud resource identifier for the subscription request</param>
        /// <param name="webHookUrl">WNS endpoint URL for notification delivery</param>
        /// <param name="duration">Requested subscription duration</param>
        /// <param name="clientData">Client identification data for the subscription</param>
        /// <returns>Task representing the subscription operation with cloud subscription result</returns>
        private async Task<CloudSubscriptionResult> HandleCloudResourceHandlerSubscribe(string cloudResourceId,
                                                            string webHookUrl,
                                                            TimeSpan duration,
                                                            string clientData)
        {
            // The donor is chosen under the lock, but the await runs outside it. An await is not
            // allowed inside a lock, and leaving it inside would hold the lock through network
            // I/O.
            IEndpoint? endpoint;
            
            // Find a suitable donor endpoint for this cloud resource
            lock (_lockObject)
            {
                // Picks the first donor in list order, so with several donors the earliest added
                // one handles every request for that resource.
                endpoint = _endpoints.FirstOrDefault(e => e.CloudResourceId == cloudResourceId &&
                                                          e.SubscriptionCapability == PRIVERIO.Client.Common.Enums.SubscriptionCapability.Active);
            }

            if (endpoint == null)
            {
                // The exception faults the returned task, so the caller sees it when it awaits.
                // Checking HandleCloudSubscriptionPossible first avoids this path.
                throw new Exception($"Subscription is not possible because all PRIVERIO endpoints are not donor-capable for {cloudResourceId}");
            }

            // Delegate subscription to the selected endpoint (which will handle all the details)
            return await endpoint.Subscribe(webHookUrl, duration, clientData);
        }

        /// <summary>
        /// Handles cancellation requests from cloud resource handlers by finding an available
        /// donor endpoint for the cloud resource and requesting cancellation from the PRIVERIO service.
        /// </summary>
        /// <param name="cloudResourceId">Cloud resource identifier for the cancellation request</param>
        /// <param name="subscriptionId">Subscription identifier to be cancelled</param>
        /// <returns>Task representing the cancellation operation with success/failure result</returns>
        private async Task<bool> HandleCloudResourceHandlerUnsubscribe(string cloudResourceId, string subscriptionId)
        {
            // Uses the same donor rule as subscribing. Any donor for the resource may cancel, not
            // only the one that created the subscription.
            IEndpoint? endpoint;
            
            // Find a suitable donor endpoint for this cloud resource
            lock (_lockObject)
            {
                endpoint = _endpoints.FirstOrDefault(e => e.CloudResourceId == cloudResourceId &&
                                                          e.SubscriptionCapability == PRIVERIO.Client.Common.Enums.SubscriptionCapability.Active);
            }

            // Having no donor is reported as an exception rather than a false return, so false
            // stays reserved for the endpoint's own answer.
            if (endpoint == null)
            {
                throw new Exception($"Un-subscription is not possible because all PRIVERIO endpoints are not donor-capable for {cloudResourceId}");
            }

            // Delegate unsubscription to the selected endpoint
            return await endpoint.Unsubscribe(subscriptionId);
        }

        /// <summary>
        /// We can receive a subscription request in the handler before we reached the state of the endpoint that allows
        /// as to satisfy it. So we target donors and only use those that at the time of the request are in the state of
        /// being able to issue up a controller token.
        /// </summary>
        private async Task<bool> HandleCloudSubscriptionPossible(string cloudResourceId)
        {
            var donorExists = false;
            
            lock (_lockObject)
            {
                // This is only a snapshot. A donor present now may be gone by the time Subscribe
                // runs, so Subscribe still checks again.
                donorExists = _endpoints.Any(e => e.CloudResourceId == cloudResourceId &&
                                                  e.SubscriptionCapability == PRIVERIO.Client.Common.Enums.SubscriptionCapability.Active);
            }
            
            // No asynchronous work is done here. Task.FromResult only fits the async signature the
            // callers expect.
            return await Task.FromResult(donorExists);
        }

        /// <summary>
        /// isActive maps to ResponseCode 1 when true and 0 when false. The remaining fields are
        /// fixed so the backend can group these as WNS activation events.
        /// </summary>
        private void SendWNSTelemetry(bool isActive)
        {
            // Report WNS status event
            _uiTelemetryService.SendUITelemetry(new UITelemetryEvent
            {
                Method = "Internal",
                RequestType = "WNSStatusRequest",
                ResponseCode = isActive ? 1 : 0,
                EndpointType = "WNS",
                BackendService = "PRIVERIO",
                RequestCategory = "Activation"
            });
        }
    }
}
