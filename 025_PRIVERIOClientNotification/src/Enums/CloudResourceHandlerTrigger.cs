/*
 * Triggers of the cloud resource handler machine: endpoint activation and deactivation,
 * subscription progress, retry completion, online and offline changes, notification readiness,
 * errors and expiry.
 */
namespace PRIVERIO.Client.Notification.Enums;

enum CloudResourceHandlerTrigger
{
    PriverioEndpointActivated,
    StartSubscriptionFlow,
    ReadyToSubscribe,
    Subscribed,
    RetryDelayCompleted,
    SystemIsOnline,
    SystemIsOffline,
    TemporaryErrorOccurred,
    PersistentErrorOccurred,
    NotificationReady,
    NotificationNotReady,
    NotificationErrorOccurred,
    SubscriptionExpired,
    AllPriverioEndpointsInactive
}
