using System.Runtime.CompilerServices;
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Logger entry point for Provider modules
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// All three delegates are stored without null checks; a null one throws only when the
        /// matching method is called.
        /// </summary>
        readonly LogDelegate _logDelegate;
        readonly IsHttpTraceAllowedDelegate _isHttpTraceAllowedDelegate;
        readonly HttpTraceDelegate _httpTraceDelegate;
        
        /// <summary>
        /// Called within providers to set up the logger
        /// </summary>
        /// <param name="logDelegate">delegate called for every logging call</param>
        /// <param name="isHttpTraceAllowedDelegate">delegate called when determining whether to enable HTTP tracing</param>
        /// <param name="httpTraceDelegate">delegate called for every HTTP trace event</param>
        public Logger(LogDelegate logDelegate, IsHttpTraceAllowedDelegate isHttpTraceAllowedDelegate, HttpTraceDelegate httpTraceDelegate)
        {
            _logDelegate = logDelegate;
            _isHttpTraceAllowedDelegate = isHttpTraceAllowedDelegate;
            _httpTraceDelegate = httpTraceDelegate;
        }

        /// <summary>
        /// Trace message
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="text">Message</param>
        /// <param name="caller">Calling function name</param>
        /// <param name="args">Message formatting args</param>
        public void Trace(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = default, params object[] args)
        {
            // caller is filled with the calling member's name unless passed explicitly, and is
            // handed to the host as the message source.
            Log(cloudDriveContext, LogLevel.Trace, text, caller, args);
        }

        /// <summary>
        /// Debug message
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="text">Message</param>
        /// <param name="caller">Calling function name</param>
        /// <param name="args">Message formatting args</param>
        public void Debug(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = default, params object[] args)
        {
            Log(cloudDriveContext, LogLevel.Debug, text, caller, args);
        }

        /// <summary>
        /// Info message
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="text">Message</param>
        /// <param name="caller">Calling function name</param>
        /// <param name="args">Message formatting args</param>
        public void Info(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = default, params object[] args)
        {
            Log(cloudDriveContext, LogLevel.Info, text, caller, args);
        }

        /// <summary>
        /// Warning message
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="text">Message</param>
        /// <param name="caller">Calling function name</param>
        /// <param name="args">Message formatting args</param>
        public void Warning(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = default, params object[] args)
        {
            Log(cloudDriveContext, LogLevel.Warning, text, caller, args);
        }

        /// <summary>
        /// Error message
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="text">Message</param>
        /// <param name="caller">Calling function name</param>
        /// <param name="args">Message formatting args</param>
        public void Error(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = default, params object[] args)
        {
            Log(cloudDriveContext, LogLevel.Error, text, caller, args);
        }

        /// <inheritdoc />
        public bool IsHttpTraceAllowed()
        {
            // Asked on every call, so the host can switch HTTP tracing on or off at run time.
            return _isHttpTraceAllowedDelegate.Invoke();
        }

        /// <inheritdoc />
        public void HttpTrace(string requestId, string eventBody)
        {
            _httpTraceDelegate.Invoke(requestId, eventBody);
        }

        /// <summary>
        /// With args, text is a composite format string, so literal braces in it must be doubled as
        /// {{ and }}, or string.Format throws FormatException. With no args, text is passed on as it is.
        /// </summary>
        string GetFormattedText(string text, params object[] args)
        {
            return args is { Length: > 0 } ? string.Format(text, args) : text;
        }

        /// <summary>
        /// Formats before calling the delegate, so the text is formatted even when the host then
        /// discards messages at this level.
        /// </summary>
        void Log(CloudDriveContext cloudDriveContext, LogLevel category, string text, string source, params object[] args)
        {
            _logDelegate.Invoke(cloudDriveContext, category, source, GetFormattedText(text, args) );
        }
    }
}
