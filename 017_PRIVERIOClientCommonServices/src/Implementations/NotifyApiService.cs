/*
 * Turns raw push notifications from the notify client wrapper into typed events for the rest of
 * the client. The constructor subscribes to the wrapper's four events, so data flows from the
 * wrapper into the private handlers and out through this class's public events. Payloads are
 * deserialised, checked by the matching verify function and only then re-raised; any failure
 * becomes a NotificationParsingError. ChannelUri is shared state: it is set when the wrapper
 * reports a start URL and reset to empty on unregistering or on either process error.
 */
using System;
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Helpers;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models.NotifyModel;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.CommonServices.Implementations
{
    public class NotifyApiService : INotifyApiService
    {
        private readonly ILog _logger;
        private readonly INotifyClientWrapper _notifyClientWrapper;

        /// <inheritdoc />
        public event EventHandler NotificationParsingError;

        /// <inheritdoc />
        public event EventHandler<NotifyChannelRegisteredEventBody> NotificationChannelRegisteredReceived;

        /// <inheritdoc />
        public event EventHandler<NotifyDriveItemChangedEventBody> NotificationDriveItemChangedReceived;

        /// <inheritdoc />
        public event EventHandler<NotifyResourceUnregisteredEventBody> NotifyResourceUnregisteredReceived;

        /// <inheritdoc />
        public event EventHandler<string> NotifyChannelUrlReceived;

        /// <inheritdoc />
        public event EventHandler NotifyProcessTemporaryError;

        /// <inheritdoc />
        public event EventHandler NotifyProcessPersistentError;

        /// <inheritdoc />
        public string ChannelUri { get; private set; } = string.Empty;
        
        public NotifyApiService(
            ILog logger, 
            INotifyClientWrapper notifyClientWrapper)
        {
            // Wrapping the logger tags every message from this service with the Notification
            // category and the NotifyApi id.
            _logger = new LogWithContext(logger, new LogContext
            {
                Category = "Notification", 
                Id = "NotifyApi"
            });

            _notifyClientWrapper = notifyClientWrapper;

            // Subscribing in the constructor means wrapper events reach this instance from
            // construction on; a null wrapper throws NullReferenceException here.
            _notifyClientWrapper.PushNotificationReceived += PushNotificationReceived;
            _notifyClientWrapper.PushNotificationStartReceived += PushNotificationStartReceived;
            _notifyClientWrapper.ProcessPersistentError += NotifyClientWrapperProcessPersistentError;
            _notifyClientWrapper.ProcessTemporaryError += NotifyClientWrapperProcessTemporaryError;
        }

        /// <inheritdoc />
        public bool RegisterAppToPushNotifications(string welteRiaNotifyAppId)
        {
            // ChannelUri is not set by this call; it is filled in later, when the wrapper raises
            // PushNotificationStartReceived.
            return _notifyClientWrapper.RegisterAppToPushNotifications(welteRiaNotifyAppId);
        }
        
        /// <inheritdoc />
        public void UnregisterAppFromPushNotifications()
        {
            try
            {
                _notifyClientWrapper.UnregisterAppFromPushNotifications();
                // ChannelUri is cleared only if unregistering did not throw; on an exception the
                // previous URI is kept and the error is only logged at debug level.
                ChannelUri = string.Empty;
            }
            catch (Exception e)
            {
                _logger.WriteDebug($"An unexpected error occurred while {nameof(UnregisterAppFromPushNotifications)} was called, {e.Message}");
            }
        }

        private void NotifyClientWrapperProcessTemporaryError(object sender, EventArgs e)
        {
            try
            {
                // Unregistering and clearing ChannelUri come before the event, so subscribers
                // already see an empty ChannelUri; if unregistering throws, the URI is kept and
                // subscribers are not notified.
                _notifyClientWrapper?.UnregisterAppFromPushNotifications();
                ChannelUri = string.Empty;
                // The wrapper's own sender and arguments are forwarded unchanged.
                NotifyProcessTemporaryError?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                _logger.WriteDebug($"An unexpected error occurred while {nameof(NotifyClientWrapperProcessTemporaryError)} was called, {ex.Message}");
            }
        }
        
        private void NotifyClientWrapperProcessPersistentError(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the temporary error handler: unregister, clear ChannelUri, then
                // notify subscribers, with the same behaviour if unregistering throws.
                _notifyClientWrapper?.UnregisterAppFromPushNotifications();
                ChannelUri = string.Empty;
                NotifyProcessPersistentError?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                _logger.WriteDebug($"An unexpected error occurred while {nameof(NotifyClientWrapperProcessPersistentError)} was called, {ex.Message}");
            }
        }

        private void PushNotificationStartReceived(object sender, PriverioPushNotificationStartReceivedEventArgs e)
        {
            // This handler records the URL in ChannelUri before notifying the subscribers of this
            // event.
            ChannelUri = e.NotificationUrl;
            // Unlike the error events, this passes this service as sender, not the wrapper.
            NotifyChannelUrlReceived?.Invoke(this, e.NotificationUrl);
        }

        private void PushNotificationReceived(object sender, PriverioPushNotificationReceivedEventArgs eventArgs)
        {
            try
            {
                // Will raise an exception if message is malformed.
                var notificationBody = NotifyDeserialiseFunctions.DeserialiseNotifyMessage(_logger, eventArgs.Payload, out NotifyPayloadTypeEnum notificationType);

                _logger.WriteDebug($"Push notification received, type: {notificationType}");
                
                // Each known type is raised only if the body has the matching class; a body of
                // another class falls through to break with no event and no error.
                switch (notificationType)
                {
                    case NotifyPayloadTypeEnum.DriveItemChangedEvent:
                        if (notificationBody is NotifyDriveItemChangedEventBody driveItemChangedResult)
                        {
                            if (!NotifyDeserialiseFunctions.VerifyDriveItemChangedEventMessage(_logger, driveItemChangedResult))
                            {
                                // Throwing sends control to the catch block, so an invalid message
                                // raises NotificationParsingError instead of the typed event.
                                throw new Exception("DriveItemChangedEvent received was not valid");
                            }

                            NotificationDriveItemChangedReceived?.Invoke(this, driveItemChangedResult);
                        }
                        break;
                    case NotifyPayloadTypeEnum.ChannelRegisteredEvent:
                        if (notificationBody is NotifyChannelRegisteredEventBody channelRegisteredResult)
                        {
                            if (!NotifyDeserialiseFunctions.VerifyChannelRegisteredEventMessage(_logger, channelRegisteredResult))
                            {
                                throw new Exception("ChannelRegisteredEvent received was not valid");
                            }

                            NotificationChannelRegisteredReceived?.Invoke(this, channelRegisteredResult);
                        }
                        break;
                    case NotifyPayloadTypeEnum.ResourceUnregisteredEvent:
                        if (notificationBody is NotifyResourceUnregisteredEventBody resourceUnregisteredResult)
                        {
                            if (!NotifyDeserialiseFunctions.VerifyResourceUnregisteredEventMessage(_logger, resourceUnregisteredResult))
                            {
                                throw new Exception("ResourceUnregisteredEvent received was not valid");
                            }

                            NotifyResourceUnregisteredReceived?.Invoke(this, resourceUnregisteredResult);
                        }
                        break;
                    default:
                        // The logged text always names Unknown, whatever value notificationType
                        // actually held.
                        _logger.WriteWarning("Push notification received, type: " + NotifyPayloadTypeEnum.Unknown);
                        break;
                }
            }
            catch (Exception e)
            {
                _logger.WriteWarning("An exception was thrown deserialising a received message " + e.Message);
                // Exceptions thrown by subscribers of the typed events also land here, because
                // those events are raised inside the try block, and are reported the same way as
                // parsing errors.
                NotificationParsingError?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
