namespace PRIVERIO.Client.Notification.Enums;

/// <summary>
/// Triggers of the PRIVERIO endpoint handler state machine.
/// </summary>
enum PriverioEndpointHandlerTrigger
{
    EndpointActivated,
    EndpointDeactivated,
    Subscribed,
    Unsubscribed,
    NotificationReceived,
    NotificationPeriodExpired,
    NotificationExtended,
    SystemIsOffline,
    SystemIsOnline
}
