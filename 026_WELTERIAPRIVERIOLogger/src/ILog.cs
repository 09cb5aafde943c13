/*
 * Logging contract with five level-specific write methods. Each takes a format string, optional
 * context and format arguments, and the compiler fills in the caller's member name. It also covers
 * sink registration, the level threshold, flushing and shutdown.
 */
using System.Runtime.CompilerServices;

namespace WELTERIA.PRIVERIO.Logger;

public interface ILog
{
    void AddSink(ILogSink sink);
    void WriteError(string text, LogContext? context = null, [CallerMemberName] string? caller = null,
        params object[] args);

    void WriteWarning(string text, LogContext? context = null, [CallerMemberName] string? caller = null,
        params object[] args);

    void WriteInfo(string text, LogContext? context = null, [CallerMemberName] string? caller = null,
        params object[] args);

    void WriteDebug(string text, LogContext? context = null, [CallerMemberName] string? caller = null,
        params object[] args);
    void WriteTrace(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args);
    void SetLogLevel(LogLevel level);
    void Flush();
    void Dispose();
}
