/*
 * Callback answering whether HTTP tracing is on, shaped like ILogger.IsHttpTraceAllowed.
 */
namespace Lanlalor.Providers.Types
{
    public delegate bool IsHttpTraceAllowedDelegate();
}
