namespace PRIVERIO.Client.Notification.Enums;

/// <summary>
/// States of the PRIVERIO endpoint handler; the underscores give the nesting of substates.
/// </summary>
enum PriverioEndpointHandlerState
{
    Idle,
    Active,
    Active_WaitSubscription,
    Active_Subscribed,
    Active_Subscribed_WaitNotification,
    Active_Subscribed_Notification,
    Active_Subscribed_Notification_InProgress,
    Active_Subscribed_Notification_Extend,
    Active_Subscribed_SystemOffline
}
