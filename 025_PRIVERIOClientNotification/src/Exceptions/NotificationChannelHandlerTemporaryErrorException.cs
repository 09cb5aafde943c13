/*
 * Exception for recoverable notification channel handler errors that can carry a delay to use in
 * place of the normal retry delay. Each of the three constructors mirrors a standard Exception
 * constructor and takes that optional delay as its last argument.
 */
namespace PRIVERIO.Client.Notification.Exceptions;

class NotificationChannelHandlerTemporaryErrorException : Exception
{
    public NotificationChannelHandlerTemporaryErrorException(
        TimeSpan? retryDelayOverride = null)
    {
        RetryDelayOverride = retryDelayOverride;
    }

    public NotificationChannelHandlerTemporaryErrorException(
        string message,
        TimeSpan? retryDelayOverride = null)
        : base(message)
    {
        RetryDelayOverride = retryDelayOverride;
    }

    public NotificationChannelHandlerTemporaryErrorException(
        string message,
        Exception innerException,
        TimeSpan? retryDelayOverride = null)
        : base(message, innerException)
    {
        RetryDelayOverride = retryDelayOverride;
    }

    /// <summary>
    /// Null when the thrower gave no override.
    /// </summary>
    public TimeSpan? RetryDelayOverride { get; }
}
