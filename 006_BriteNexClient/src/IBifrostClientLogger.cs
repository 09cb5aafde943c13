namespace BriteNex.Client;

/// <summary>
/// Log sink the client writes its trace, warning and error lines to; the host supplies one or the
/// no-op default is used.
/// </summary>
public interface IBifrostClientLogger
{
    void LogTrace(string message);

    void LogWarning(string message);

    void LogError(string message);
}
