/*
 * Queues log calls from any thread and writes them to the registered sinks on one background
 * thread. Write snapshots each call into a LogItem under the queue lock and signals _hasNewItems.
 * ProcessQueue swaps out the whole queue, then applies the level filter and writes each item to
 * every sink under _logLock. _waiting is set only when the worker sees an empty queue, and Flush
 * waits on it before flushing the sinks. SetContext tags just the next Write, after which the
 * context falls back to Application.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Priverio.Common.Logging.Interfaces;
using Priverio.Common.Logging.Enums;

namespace Priverio.Common.Logging
{
    public class Log : ILog
    {
        /// <summary>
        /// Value the LoggingContext property reports while _loggingContext is Unset.
        /// </summary>
        private LoggingContext _defaultLoggingContext = LoggingContext.Application;
        private LoggingContext _loggingContext;
        public LoggingContext LoggingContext
        {
            get
            {
                if (_loggingContext == LoggingContext.Unset)
                {
                    return _defaultLoggingContext;
                }

                return _loggingContext;
            }
            private set { _loggingContext = value; }
        }

        /// <summary>
        /// Guards _sinks and _logLevel. The queue has its own lock, so callers enqueuing never wait
        /// on sink I/O done by the worker.
        /// </summary>
        private readonly object _logLock = new object();

        private readonly List<ILogSink> _sinks = new List<ILogSink>();
        private LogLevel _logLevel = LogLevel.Info;

        private Thread _loggingThread;
        private Queue<LogItem> _queue = new Queue<LogItem>();
        /// <summary>
        /// _hasNewItems wakes the worker, _terminate stops it, and _waiting is set only while the
        /// worker has found the queue empty.
        /// </summary>
        private ManualResetEvent _hasNewItems = new ManualResetEvent(false);
        private ManualResetEvent _terminate = new ManualResetEvent(false);
        private ManualResetEvent _waiting = new ManualResetEvent(false);
        public Log(LoggingContext loggingContext = LoggingContext.Application)
        {
            _loggingThread = new Thread(ProcessQueue);
            // A background thread, so it does not keep the process alive if Dispose is never
            // called.
            _loggingThread.IsBackground = true;
            _loggingThread.Start();

            _loggingContext = loggingContext;
        }

        public void AddSink(ILogSink sink)
        {
            lock (_logLock)
            {
                _sinks.Add(sink);
            }
        }

        public void WriteError(string text, [CallerMemberName] string caller = null)
        {
            Write(LogLevel.Error, text, caller);
        }

        public void WriteWarning(string text, [CallerMemberName] string caller = null)
        {
            Write(LogLevel.Warning, text, caller);
        }

        public void WriteInfo(string text, [CallerMemberName] string caller = null)
        {
            Write(LogLevel.Info, text, caller);
        }

        public void WriteDebug(string text, [CallerMemberName] string caller = null)
        {
            Write(LogLevel.Debug, text, caller);
        }

        public void WriteTrace(string text, [CallerMemberName] string caller = null)
        {
            Write(LogLevel.Trace, text, caller);
        }

        public LogLevel GetLogLevelFromText(string text)
        {
            // Matching ignores case, so "info" or "INFO" give Info. Null, empty or unknown text
            // gives Undefined, which SetLogLevel ignores.
            if (!string.IsNullOrEmpty(text))
            {
                if (text.Equals(LogConstants.LogLevelTrace, StringComparison.OrdinalIgnoreCase))
                    return LogLevel.Trace;
                if (text.Equals(LogConstants.LogLevelDebug, StringComparison.OrdinalIgnoreCase))
                    return LogLevel.Debug;
                if (text.Equals(LogConstants.LogLevelInfo, StringComparison.OrdinalIgnoreCase))
                    return LogLevel.Info;
                if (text.Equals(LogConstants.LogLevelWarning, StringComparison.OrdinalIgnoreCase))
                    return LogLevel.Warning;
                if (text.Equals(LogConstants.LogLevelError, StringComparison.OrdinalIgnoreCase))
                    return LogLevel.Error;
            }

            return LogLevel.Undefined;
        }

        public LogLevel GetLogLevel()
        {
            lock (_logLock)
            {
                return _logLevel;
            }
        }

        public void SetLogLevel(LogLevel level)
        {
            lock (_logLock)
            {
                // Undefined leaves the current level unchanged, so an unparsed level text never
                // clears the filter.
                if (level != LogLevel.Undefined)
                {
                    _logLevel = level;
                }
            }
        }

        public void Flush()
        {
            // Blocks until the worker reports an empty queue, that is, after earlier queued items
            // have been written.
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
            // Wakes the worker through WaitAny. If new items are signalled too, the lower index
            // wins and that batch is written first.
            _terminate.Set();
            _loggingThread.Join();
        }

        /// <summary>
        /// Snapshot of one call, taken on the calling thread so the thread ID and context are the
        /// caller's, not the worker's.
        /// </summary>
        private struct LogItem
        {
            public LogLevel level;
            public int threadId;
            public string caller;
            public string text;
            public LoggingContext loggingContext;
        }

        private void Write(LogLevel level, string text, string caller)
        {
            lock (_queue)
            {
                _queue.Enqueue(new LogItem
                {
                    level = level,
                    threadId = Thread.CurrentThread.ManagedThreadId,
                    caller = caller,
                    text = text,
                    loggingContext = LoggingContext
                });
                // Cleared inside the queue lock, so Flush cannot see it set while this item is
                // still queued.
                _waiting.Reset();
            }

            _hasNewItems.Set();

            // Drops back to Unset so a context from SetContext applies to this one call only.
            ResetContext();
        }

        private void ProcessQueue()
        {
            while (true)
            {
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _waiting.Set();
                    }
                }

                // WaitAny returns the index of the handle that fired: 0 for new items, 1 for
                // terminate.
                var ev = WaitHandle.WaitAny(new WaitHandle[] { _hasNewItems, _terminate });

                if (ev == 1)
                {
                    return;
                }

                // Reset before draining, so a Write arriving during the drain sets it again and
                // causes another pass.
                _hasNewItems.Reset();
                _waiting.Reset();

                Queue<LogItem> items;

                lock (_queue)
                {
                    // Copies and clears under the lock, so sink writes run without holding the
                    // queue lock.
                    items = new Queue<LogItem>(_queue);
                    _queue.Clear();
                }

                foreach (var item in items)
                {
                    WriteToSinks(item.level, item.threadId, item.caller, item.text, item.loggingContext);
                }
            }
        }

        private void WriteToSinks(LogLevel level, int threadId, string caller, string text, LoggingContext loggingContext)
        {
            lock (_logLock)
            {
                // The filter runs at drain time with the current level. At Info (3), Debug (2) is
                // dropped and Warning (4) is written, and a level change also affects items
                // already queued.
                if (level < _logLevel)
                    return;

                foreach (var sink in _sinks)
                {
                    if (sink.CanWrite)
                    {
                        sink.Write(level, threadId, caller, text, loggingContext);
                    }
                }
            }
        }

        private void ResetContext()
        {
            _loggingContext = LoggingContext.Unset;
        }

        public void SetContext(LoggingContext loggingContext)
        {
            _loggingContext = loggingContext;
        }
    }

}
