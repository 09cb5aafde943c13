/*
 * Callback taking an event id and body, shaped like ILogger.HttpTrace.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void HttpTraceDelegate(string eventId, string eventBody);
}
