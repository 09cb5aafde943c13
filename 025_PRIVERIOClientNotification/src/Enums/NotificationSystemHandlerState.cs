/*
 * States of the notification system handler machine; underscores name the nested substates.
 */
namespace PRIVERIO.Client.Notification.Enums;

public enum NotificationSystemHandlerState
{
    Idle,
    Active,
    Active_Channel,
    Active_Channel_Create,
    Active_Channel_WaitForEvents,
    Active_RetryDelay,
    PersistentError,
}
