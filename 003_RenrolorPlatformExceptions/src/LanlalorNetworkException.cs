/*
 * Marks a transport failure with no HTTP response: no status or error body, and a message naming
 * the cause.
 */
namespace Renrolor.Platform.Exceptions;

public class LanlalorNetworkException(Exception? innerException = null) : LanlalorException
{
    /// <summary>
    /// Held only here; the base Exception's InnerException stays null.
    /// </summary>
    public Exception? UnderlyingNetworkException { get; } = innerException;

    /// <summary>
    /// Appends ": " and the wrapped exception's message when one is present.
    /// </summary>
    public override string Message =>
        UnderlyingNetworkException != null ? "A network error occurred while communicating with the server." +
                                             $": {UnderlyingNetworkException.Message}" : "A network error occurred while communicating with the server.";
}
