/*
 * Implements the client logger with methods that discard every message.
 */
namespace BriteNex.Client;

internal class DefaultBifrostClientLogger : IBifrostClientLogger
{
    public void LogTrace(string message)
    {
    }

    public void LogWarning(string message)
    {
    }

    public void LogError(string message)
    {
    }
}
