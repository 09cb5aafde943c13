/*
 * States of the cloud resource handler machine, covering subscription, retry delay, waiting for
 * notifications, system offline and persistent error.
 */
namespace PRIVERIO.Client.Notification.Enums;

enum CloudResourceHandlerState
{
    Idle,
    Active,
    Active_Subscription,
    Active_Subscription_Subscribe,
    Active_Subscription_RetryDelay,
    Active_Notification,
    Active_Notification_WaitForNotification,
    Active_Notification_SystemOffline,
    PersistentError
}
