/*
 * Creates a single file-backed root logger on first request and returns a wrapper that tags its
 * entries with the tool context as their category.
 */
using System;
using System.IO;
using WELTERIA.PRIVERIO.Logger;

namespace Priverio.Common.Logging.Factory;

public class LoggerFactory : ILoggerFactory
{
    public ILog _rootLogger;
    public ILog _contextualLogger;

    public ILog GetLoggerInstance(
        string logFolderPath,
        WELTERIA.PRIVERIO.Logger.LogLevel logLevel,
        string toolContext,
        string sessionId,
        int pid = 0)
    {
        if (string.IsNullOrEmpty(logFolderPath))
        {
            throw new ArgumentNullException(nameof(logFolderPath));
        }

        // Only the first call builds anything; later calls return the cached logger and ignore all
        // their arguments, including a different folder or log level.
        if (_rootLogger == null)
        {
            var fileSink = new LogSinkFile(Path.Combine(logFolderPath, GetLogFileName(sessionId, pid, toolContext)));
            _rootLogger = new Log();
            _rootLogger.AddSink(fileSink);
            _rootLogger.SetLogLevel(logLevel);
            _contextualLogger = new LogWithContext(_rootLogger, new LogContext { Category = toolContext });
        }

        return _contextualLogger;
    }

    private string GetLogFileName(string sessionId, int pid, string toolContext)
    {
        var timestamp = DateTime.Now.ToUniversalTime().ToString("yyyyMMddTHHmmss");
        // A pid of zero or less drops the pid segment from the name; the timestamp is in UTC,
        // running from year through seconds with no separators except the literal T.
        if (pid > 0)
        {
            return $"PRIVERIO_{toolContext}_{pid}_{timestamp}_{sessionId}.log";
        }

        return $"PRIVERIO_{toolContext}_{timestamp}_{sessionId}.log";
    }
}
