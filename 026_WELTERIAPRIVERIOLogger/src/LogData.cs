/*
 * An optional category and id that tag a message, and the queued record of one message.
 */
namespace WELTERIA.PRIVERIO.Logger;

public struct LogContext
{
    public string Category;
    public string Id;
}

public struct LogItem
{
    public LogContext? Context;
    public LogLevel Level;
    public int ThreadId;
    public string? Caller;
    public string Text;
}
