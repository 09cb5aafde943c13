/*
 * Output target for log entries; Log only writes to sinks whose CanWrite is true.
 */
using Priverio.Common.Logging.Enums;

namespace Priverio.Common.Logging.Interfaces
{
    public interface ILogSink
    {
        bool CanWrite { get; }
        bool Write(LogLevel level, int threadId, string caller, string text, LoggingContext loggingContext);
        void Flush();
    }
}
