/*
 * Lazily builds one shared Log with a single file sink. The first successful call fixes the
 * folder, level, tool, session and pid; later calls return that same Log and ignore their
 * arguments.
 */
using System;
using Priverio.Common.Logging.Enums;
using Priverio.Common.Logging.Interfaces;

namespace Priverio.Common.Logging.Factory
{
    public static class LoggerFactory
    {
        public static ILog _instance;

        public static ILog GetLoggerInstance(string logFolderPath, LogLevel logLevel, ToolContext toolContext, string sessionId, int pid = 0)
        {
            // Checked on every call, even once the Log exists.
            if (string.IsNullOrEmpty(logFolderPath))
            {
                throw new ArgumentNullException("logFolderPath");
            }

            if (_instance == null)
            {
                _instance = new Log();
                _instance.AddSink(new LogSinkFile(logFolderPath, sessionId, pid, toolContext));
                _instance.SetLogLevel(logLevel);
            }
            return _instance;
        }
    }
}
