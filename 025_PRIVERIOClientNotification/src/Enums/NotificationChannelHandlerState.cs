/*
 * States of the notification channel handler, from requesting and confirming a subscription
 * through subscribed, expired, temporary error and persistent error.
 */
namespace PRIVERIO.Client.Notification.Enums;

enum NotificationChannelHandlerState
{
    Idle,
    Active,
    Active_RequestSubscription,
    Active_RemoteSubscriptionActions,
    Active_WaitConfirmation,
    Active_Subscribed,
    Active_Subscribed_WaitNotifications,
    Active_Subscribed_HealthCheck,
    Active_Expired,
    Active_TempError,
    PersistentError
}
