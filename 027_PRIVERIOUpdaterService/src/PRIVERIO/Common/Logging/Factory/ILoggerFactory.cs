/*
 * Contract that builds an ILog from a log folder, a level, a tool context and a session id, with
 * pid defaulting to 0.
 */
using WELTERIA.PRIVERIO.Logger;

namespace Priverio.Common.Logging.Factory;

public interface ILoggerFactory
{
    ILog GetLoggerInstance(string logFolderPath, LogLevel logLevel,
        string toolContext, string sessionId, int pid = 0);
}
