/*
 * An output target that receives already-formatted messages with their metadata.
 */
namespace WELTERIA.PRIVERIO.Logger;

public interface ILogSink
{
    bool CanWrite { get; }
    bool Write(LogContext? context, LogLevel level, int threadId, string? caller, string text);
    void Flush();
}
