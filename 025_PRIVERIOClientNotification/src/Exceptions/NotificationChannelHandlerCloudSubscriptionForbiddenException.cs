/*
 * Exception type signalling that subscribing to a cloud resource was refused; it adds nothing
 * beyond forwarding the three standard Exception constructors.
 */
namespace PRIVERIO.Client.Notification.Exceptions;

class NotificationChannelHandlerCloudSubscriptionForbiddenException : Exception
{
    public NotificationChannelHandlerCloudSubscriptionForbiddenException()
    {
    }

    public NotificationChannelHandlerCloudSubscriptionForbiddenException(string message)
        : base(message)
    {
    }

    public NotificationChannelHandlerCloudSubscriptionForbiddenException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
