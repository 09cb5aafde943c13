namespace PRIVERIO.Client.Notification.Interfaces;

/// <summary>
/// Drives one cloud subscription and reports its state through the events below; the delegates
/// supply the cloud calls.
/// </summary>
public interface INotificationChannelHandler
{
    NotificationChannelIdDelegate? NotificationChannelIdDelegate { get; set; }

    /// <summary>
    /// Not nullable, unlike the other delegates, so it must be set before subscribing.
    /// </summary>
    CloudSubscribeDelegate CloudSubscribeDelegate { get; set; }

    CloudUnsubscribeDelegate? CloudUnsubscribeDelegate { get; set; }

    CloudSubscriptionPossibleDelegate? CloudSubscriptionPossibleDelegate { get; set; }

    /// <summary>
    /// Idle event - the handler is not doing anything.
    /// This event can be used to determine that subscription
    /// is stopped if a 'Stop' command has been issued and this
    /// event is received.
    /// </summary>
    event EventHandler IdleEvent;

    /// <summary>
    /// Active event - subscribed and receiving notifications.
    /// Subscription has been confirmed.
    /// </summary>
    event EventHandler ActiveEvent;

    /// <summary>
    /// Expired event - subscribed but not receiving notifications.
    /// Subscription validity followed by persistent error occurs.
    /// The channel handler is inactive, but will re-subscribe if
    /// start command will be received.
    /// </summary>
    event EventHandler ExpiredEvent;

    /// <summary>
    /// Persistent error event - handler is not able to function and requires restart.
    /// </summary>
    event EventHandler PersistentErrorEvent;

    /// <summary>
    /// Temporary error event - takes a break, but will re-subscribe after given time.
    /// </summary>
    event EventHandler<TimeSpan?> TempErrorEvent;

    /// <summary>
    /// Subscription commands; the result arrives through the events, not as a return value.
    /// </summary>
    void StartSubscription();
    void StopSubscription();
    void ConfirmNotificationSubscription();
    void NotificationReceived();
}
