/*
 * Decorator that stamps a fixed context on every message written through it, unless the call
 * passes its own. Everything else goes to an inner logger that may be shared.
 */
using System.Runtime.CompilerServices;

namespace WELTERIA.PRIVERIO.Logger;

public class LogWithContext : ILog
{
    private readonly ILog _innerLogger;
    private readonly LogContext _context;

    public LogContext Context => _context;

    public LogWithContext(ILog innerLogger, LogContext context)
    {
        _context = context;
        _innerLogger = innerLogger;
    }

    /// <summary>
    /// Sink, level, flush and dispose calls all act on the inner logger, so they affect every
    /// wrapper that shares it.
    /// </summary>
    public void AddSink(ILogSink sink)
    {
        _innerLogger.AddSink(sink);
    }

    public void WriteError(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        // The caller is passed on explicitly, so the inner logger records the original member name
        // rather than this method's.
        _innerLogger.WriteError(text, context ?? _context, caller, args);     
    }

    public void WriteWarning(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        _innerLogger.WriteWarning(text, context ?? _context, caller, args);   
    }

    public void WriteInfo(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        _innerLogger.WriteInfo(text, context ?? _context, caller, args);      
    }

    public void WriteDebug(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        _innerLogger.WriteDebug(text, context ?? _context, caller, args);     
    }

    public void WriteTrace(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        _innerLogger.WriteTrace(text, context ?? _context, caller, args);     
    }

    public void SetLogLevel(LogLevel level)
    {
        _innerLogger.SetLogLevel(level);     
    }

    public void Flush()
    {
        _innerLogger.Flush();     
    }
    
    public void Dispose()
    {
         // Stops the inner logger's worker. After that, messages from any wrapper over it are only
         // queued, not written.
         _innerLogger.Dispose();   
    }
}
