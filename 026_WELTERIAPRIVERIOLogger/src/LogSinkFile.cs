/*
 * File sink that appends one fixed-width line per message to a file, creating the file's directory
 * first.
 */
namespace WELTERIA.PRIVERIO.Logger;

public class LogSinkFile : ILogSink
{
    private readonly StreamWriter _streamWriter;
    
    public bool CanWrite => true;

    public LogSinkFile(string logFilePath)
    {
        Directory.CreateDirectory(Directory.GetParent(logFilePath)?.FullName ?? "");

        _streamWriter = File.AppendText(logFilePath);
        _streamWriter.AutoFlush = true;
    }

    public bool Write(LogContext? context, LogLevel level, int threadId, string? caller, string text)
    {
        // A null caller becomes empty so the length check below works.
        caller ??= string.Empty;

        var category = context is null || string.IsNullOrEmpty(context.Value.Category) ? "Unknown" : context.Value.Category;
        // Only the last 37 characters of Id are shown. For example, a 40-character Id starts at
        // index 3.
        var message = context is null || string.IsNullOrEmpty(context.Value.Id) ? text : $"<{context.Value.Id[Math.Max(context.Value.Id.Length - 37, 0)..]}> {text}";

        // The timestamp is UTC, and the caller is cut to 24 characters and right-aligned in a
        // 24-wide column.
        _streamWriter.WriteLine("{0,-20:yyyy-MMM-dd HH:mm:ss.ffffff} [{1,7}] [{2,12}] [{3,5}] {4,24}() {5}", DateTime.Now.ToUniversalTime(), level.ToString(), category, threadId, caller.Length > 24 ? caller.Substring(0, 24) : caller, message);
        
        if (level is LogLevel.Error or LogLevel.Warning)
        {
            _streamWriter.Flush();
        }
        
        return true;
    }

    public void Flush()
    {
        _streamWriter.Flush();
    }
}
