/*
 * Text names of the levels, matched case-insensitively by Log.GetLogLevelFromText; they equal the
 * LogLevel member names.
 */
namespace Priverio.Common.Logging
{
    public class LogConstants
    {
        public const string LogLevelTrace      = "Trace";
        public const string LogLevelDebug      = "Debug";
        public const string LogLevelInfo       = "Info";
        public const string LogLevelWarning    = "Warning";
        public const string LogLevelError      = "Error";
    }
}
