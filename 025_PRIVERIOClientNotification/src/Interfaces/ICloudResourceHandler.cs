namespace PRIVERIO.Client.Notification.Interfaces;

/// <summary>
/// Manages the subscription of one cloud resource and turns system readiness and endpoint activity
/// into activated and deactivated events.
/// </summary>
public interface ICloudResourceHandler
{
    /// <summary>
    /// Activated subscription event.
    /// This event is issued when subscription is active. In case notification system handler is disabled,
    /// this event is raised after the notification system is activated and system handler is ready.
    /// This event is not issued if the notification system is disabled before it becomes ready.
    /// </summary>
    event EventHandler? OnNotificationsActivatedEvent;

    /// <summary>
    /// Deactivated subscription event.
    /// This event is issued when subscription is not active anymore.
    /// This event is issued if the notification system is disabled before it becomes ready,
    /// which means that the subscription was issued as deactivated to downstream application.
    /// </summary>
    event EventHandler? OnNotificationsDeactivatedEvent;

    /// <summary>
    /// Cloud resource Id
    /// </summary>
    public string CloudResourceId { get; }

    /// <summary>
    /// Indicate that notification system is ready.
    /// </summary>
    void NotificationSystemIsReady();

    /// <summary>
    /// Indicate that notification system is not ready.
    /// </summary>
    void NotificationSystemIsNotReady();

    /// <summary>
    /// Indicate that notification system error has occurred.
    /// </summary>
    void NotificationSystemError();

    /// <summary>
    /// Indicate that PRIVERIO endpoint is activated.
    /// </summary>
    /// <param name="endpointId">Endpoint identifier</param>
    void EndpointActivated(string endpointId);

    /// <summary>
    /// Indicate that PRIVERIO endpoint is deactivated.
    /// </summary>
    /// <param name="endpointId">Endpoint identifier</param>
    void EndpointDeactivated(string endpointId);

    /// <summary>
    /// Indicate that system shall operate normally.
    /// </summary>
    void SystemOnline();

    /// <summary>
    /// Indicate that system shall no operate as it is offline.
    /// </summary>
    void SystemOffline();

    /// <summary>
    /// Confirm notification subscription
    /// </summary>
    void ConfirmNotificationSubscription();

    /// <summary>
    /// Indicate that notification is received
    /// </summary>
    void NotificationReceived();
}
