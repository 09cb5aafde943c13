using System.Runtime.CompilerServices;
using Priverio.Common.Logging.Enums;

namespace Priverio.Common.Logging.Interfaces
{
    /// <summary>
    /// Logger contract; writes are queued and reach sinks later on a worker thread.
    /// </summary>
    public interface ILog
    {

        /// <summary>
        /// Applies only to the next write call, after which the context resets.
        /// </summary>
        void SetContext(LoggingContext loggingContext);
        void AddSink(ILogSink sink);

        /// <summary>
        /// Output to file, filtered by config
        /// </summary>
        void WriteError(string text, [CallerMemberName] string caller = null);

        /// <summary>
        ///  Output to file, filtered by config
        /// </summary>
        void WriteWarning(string text, [CallerMemberName] string caller = null);

        /// <summary>
        ///  Output to file, filtered by config
        /// </summary>
        void WriteInfo(string text, [CallerMemberName] string caller = null);

        /// <summary>
        /// Output to file, filtered by config
        /// </summary>
        void WriteDebug(string text, [CallerMemberName] string caller = null);

        /// <summary>
        /// Output to file, filtered by config
        /// </summary>
        void WriteTrace(string text, [CallerMemberName] string called = null);


        /// <summary>
        /// Returns Undefined for unknown text, which SetLogLevel ignores.
        /// </summary>
        LogLevel GetLogLevelFromText(string text);

        LogLevel GetLogLevel();
        void SetLogLevel(LogLevel logLevel);

        /// <summary>
        /// Flush
        /// </summary>
        void Flush();

        /// <summary>
        /// Stops the worker thread; it does not dispose the sinks.
        /// </summary>
        void Dispose();
    }
}
