using System;
using PRIVERIO.Client.CommonServices.Models.NotifyModel;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Interface for managing Bifrost notification service.
    /// </summary>
    public interface INotifyApiService
    {
        /// <summary>
        /// Holds the channel address of the current registration.
        /// </summary>
        string ChannelUri { get; }

        /// <summary>
        /// Registers the app to push notifications.
        /// </summary>
        bool RegisterAppToPushNotifications(string remoteId);

        /// <summary>
        /// Unregisters app from push notifications.
        /// </summary>
        void UnregisterAppFromPushNotifications();

        /// <summary>
        /// Event for when the push notification has been malformed.
        /// </summary>
        event EventHandler NotificationParsingError;

        /// <summary>
        /// Event for when a channel registered event is received
        /// </summary>
        event EventHandler<NotifyChannelRegisteredEventBody> NotificationChannelRegisteredReceived;

        /// <summary>
        /// Event for when a drive item change event is received
        /// </summary>
        event EventHandler<NotifyDriveItemChangedEventBody> NotificationDriveItemChangedReceived;

        /// <summary>
        /// Event for when a resource unregister event is received
        /// </summary>
        event EventHandler<NotifyResourceUnregisteredEventBody> NotifyResourceUnregisteredReceived;

        /// <summary>
        /// Event for when a notify channel url event is received
        /// </summary>
        event EventHandler<string> NotifyChannelUrlReceived;

        /// <summary>
        /// Event for when a noffity process temp error event is received
        /// </summary>
        event EventHandler NotifyProcessTemporaryError;
        
        /// <summary>
        /// Event for when a notify process persistent error event is received
        /// </summary>
        event EventHandler NotifyProcessPersistentError;
    }
}
