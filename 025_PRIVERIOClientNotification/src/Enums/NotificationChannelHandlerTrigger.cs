/*
 * Triggers of the notification channel handler: start and stop, placeholder and confirmation
 * outcomes, timeout, notifications, errors, health checks and a flow reset.
 */
namespace PRIVERIO.Client.Notification.Enums;

enum NotificationChannelHandlerTrigger
{
    StartingSubscription,
    StoppingSubscription,
    ObtainedSubscriptionPlaceholder,
    WaitingConfirmation,
    SubscriptionConfirmed,
    SubscriptionNotConfirmed,
    SubscriptionTimedOut,
    SubscriptionNotification,
    TemporaryErrorOccurred,
    PersistentErrorOccurred,
    HealthCheckRequested,
    ResetFlow
}
