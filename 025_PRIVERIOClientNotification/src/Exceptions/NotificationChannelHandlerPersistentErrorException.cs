/*
 * Exception type for notification channel handler errors that cannot be recovered from; it only
 * forwards the standard Exception constructors.
 */
namespace PRIVERIO.Client.Notification.Exceptions;

class NotificationChannelHandlerPersistentErrorException : Exception
{
    public NotificationChannelHandlerPersistentErrorException()
    {
    }

    public NotificationChannelHandlerPersistentErrorException(string message)
        : base(message)
    {
    }

    public NotificationChannelHandlerPersistentErrorException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
