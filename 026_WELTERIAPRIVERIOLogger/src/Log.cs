/*
 * Asynchronous logger: the write methods format each message on the calling thread and queue it,
 * and a background thread drains the queue into the registered sinks. The queue is guarded by
 * locking on the queue object itself. The sink list and the level threshold share _logLock. Three
 * events coordinate the threads: _hasNewItems wakes the worker, _terminate stops it, and _waiting
 * is set when the worker finds nothing to write, which lets Flush wait for the backlog. Level
 * filtering runs on the worker, so a level change also applies to items already queued.
 */
using System.Runtime.CompilerServices;

namespace WELTERIA.PRIVERIO.Logger;

public class Log : ILog
{
    private readonly Thread _loggingThread;
    private readonly object _logLock = new object();
    private readonly List<ILogSink> _sinks = [];

    private LogLevel _logLevel = LogLevel.Info;
    
    private readonly Queue<LogItem> _queue = [];
    private readonly ManualResetEvent _hasNewItems = new ManualResetEvent(false);
    private readonly ManualResetEvent _terminate = new ManualResetEvent(false);
    private readonly ManualResetEvent _waiting = new ManualResetEvent(false);
    
    public Log()
    {
        // This is a background thread, so it does not keep the process alive. It runs from
        // construction until Dispose.
        _loggingThread = new Thread(ProcessQueue)
        {
            IsBackground = true,
        };
        _loggingThread.Start();
    }

    public void AddSink(ILogSink sink)
    {
        lock (_logLock)
        {
            _sinks.Add(sink);
        }
    }
    
    public void WriteError(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        Write(context, LogLevel.Error, text, caller, args);    
    }

    public void WriteWarning(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        Write(context, LogLevel.Warning, text, caller, args);    
    }

    public void WriteInfo(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        Write(context, LogLevel.Info, text, caller, args);    
    }

    public void WriteDebug(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        Write(context, LogLevel.Debug, text, caller, args);    
    }

    public void WriteTrace(string text, LogContext? context = null, [CallerMemberName] string? caller = null, params object[] args)
    {
        Write(context, LogLevel.Trace, text, caller, args);    
    }

    public void SetLogLevel(LogLevel level)
    {
        lock (_logLock)
        {
            if (level != LogLevel.Undefined)
            {
                _logLevel = level;
            }
        }
    }

    public void Flush()
    {
        // Blocks with no timeout until the worker reports an empty queue or no sinks, then flushes
        // each sink.
        _waiting.WaitOne();
        
        lock (_logLock)
        {
            foreach (var sink in _sinks)
            {
                sink.Flush();
            }
        }    
    }

    public void Dispose()
    {
        _terminate.Set();
        _loggingThread.Join();
    }
    
    private void Write(LogContext? context, LogLevel level, string text, string? caller, params object[] args)
    {
        lock (_queue)
        {
            try
            {
                // Formatting happens on the caller's thread. For example, the text "{0}" with no
                // args throws FormatException, and that is queued as an Error item instead.
                var formatted = string.Format(text, args);

                _queue.Enqueue(new LogItem
                {
                    Context = context,
                    Level = level,
                    ThreadId = Environment.CurrentManagedThreadId,
                    Caller = caller,
                    Text = formatted
                });
            }
            catch (FormatException ex)
            {
                _queue.Enqueue(new LogItem
                {
                    Context = context,
                    Level = LogLevel.Error,
                    ThreadId = Environment.CurrentManagedThreadId,
                    Caller = caller,
                    Text = $"Invalid log format string. Reason: {ex.Message} | Argument count: {args.Length} | Original log: {text}",
                });   
            }

            // Cleared under the queue lock so a Flush that starts after this write waits for this
            // item.
            _waiting.Reset();
        }

        _hasNewItems.Set();
    }
    
    private void ProcessQueue()
    {
        while (true)
        {
            lock (_queue)
            {
                if (_queue.Count == 0 || _sinks.Count <= 0)
                {
                    _waiting.Set();
                }
            }

            // If both events are set, WaitAny reports the lower index, so a pending new-item
            // signal is handled before termination.
            if (WaitHandle.WaitAny([_hasNewItems, _terminate]) == 1)
            {
                break;
            }

            // Reset before draining, so writes that arrive during the drain set it again and cause
            // another pass.
            _hasNewItems.Reset();
            _waiting.Reset();

            // With no sinks, items stay queued until a sink exists and a later write wakes the
            // worker.
            if (_sinks.Count <= 0)
            {
                continue;
            }

            Queue<LogItem> items;
            
            lock (_queue)
            {
                // Takes a snapshot and clears the queue, so writers are not blocked while sinks do
                // I/O.
                items = new Queue<LogItem>(_queue);
                _queue.Clear();
            }
            
            foreach (var item in items)
            {
                WriteToSinks(item.Context, item.Level, item.ThreadId, item.Caller, item.Text);
            }
        }
    }
    
    private void WriteToSinks(LogContext? context, LogLevel level, int threadId, string? caller, string text)
    {
        lock (_logLock)
        {
            // Uses enum order. With the default Info threshold, Debug is dropped and Warning
            // passes.
            if (level < _logLevel)
            {
                return;
            }
            
            var sinks = _sinks.Where(sink => sink.CanWrite);
            
            foreach (var sink in sinks)
            {
                sink.Write(context, level, threadId, caller, text);
            }
        }
    }
}
