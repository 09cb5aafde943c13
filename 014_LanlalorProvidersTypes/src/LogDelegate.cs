/*
 * Callback writing one message for a drive with a LogLevel and a source.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void LogDelegate(CloudDriveContext cloudDriveContext, LogLevel category, string source, string message);
}
