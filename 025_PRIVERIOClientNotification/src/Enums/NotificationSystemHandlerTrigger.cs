/*
 * Triggers that move the notification system handler between idle, channel registration, retry
 * delay and persistent error.
 */
namespace PRIVERIO.Client.Notification.Enums;

public enum NotificationSystemHandlerTrigger
{
    SystemIsRequired,
    SystemIsNotRequired,
    RegistrationIsSuccessful,
    TemporaryErrorOccurred,
    PersistentErrorOccurred,
    RetryDelayCompleted
}
