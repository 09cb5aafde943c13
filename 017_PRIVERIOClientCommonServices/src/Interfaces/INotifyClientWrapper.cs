using System;
using PRIVERIO.Client.CommonServices.CustomEventArgs;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Wraps the raw push client so the rest of the app sees a single event surface.
    /// </summary>
    public interface INotifyClientWrapper
    {
        /// <summary>
        /// Registers the app to push notifications.
        /// </summary>
        bool RegisterAppToPushNotifications(string welteRiaNotifyAppId);

        /// <summary>
        /// Unregisters app from push notifications.
        /// </summary>
        void UnregisterAppFromPushNotifications();

        /// <summary>
        /// Event for when the push notification is received.
        /// </summary>
        event EventHandler<PriverioPushNotificationReceivedEventArgs> PushNotificationReceived;
        /// <summary>
        /// Raised with the notification channel URL once the channel has started.
        /// </summary>
        event EventHandler<PriverioPushNotificationStartReceivedEventArgs> PushNotificationStartReceived;

        /// <summary>
        /// Event for when the channel to the Notify service has reached its allotted time and needs renewing.
        /// </summary>
        event EventHandler ProcessPersistentError;

        /// <summary>
        /// Temporary errors are kept apart from persistent ones so that callers can handle them in
        /// different ways.
        /// </summary>
        event EventHandler ProcessTemporaryError;
    }
}
