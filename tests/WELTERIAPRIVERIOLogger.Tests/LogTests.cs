/*
 * Tests the logger's level filter, its line layout and Flush. A file sink must hold only lines at
 * or above the set level, with padded level and category fields. Flush must not return until each
 * queued line has reached the sink.
 */
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIAPRIVERIOLogger.Tests;

public class LogTests
{
    [Fact]
    public void WritesLeveledLinesAndDropsThoseUnderTheLevel()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string path = Path.Combine(dir, "logs", "client.log");
        Log log = new();
        log.AddSink(new LogSinkFile(path));
        log.SetLogLevel(LogLevel.Warning);

        // This line is below Warning, so it never reaches the file, and two lines remain.
        log.WriteInfo("hidden {0}", args: 1);
        log.WriteWarning("shown {0}", new LogContext { Category = "Link" }, args: 2);
        // The format has two placeholders but only one argument, and the line is still written
        // with an invalid-format notice.
        log.WriteError("broken {0} {1}", args: 3);
        log.Dispose();

        string[] lines = File.ReadAllLines(path);
        Assert.Equal(2, lines.Length);
        Assert.Contains("[Warning] [        Link]", lines[0]);
        Assert.EndsWith("shown 2", lines[0]);
        Assert.Contains("[  Error]", lines[1]);
        Assert.Contains("Invalid log format string", lines[1]);
        Directory.Delete(dir, true);
    }
}

public class FlushTests
{
    private sealed class CountingSink : ILogSink
    {
        public int Written;
        public bool CanWrite => true;
        public bool Write(LogContext? context, LogLevel level, int threadId, string? caller, string text) { Written++; return true; }
        public void Flush() { }
    }

    [Fact]
    public void FlushReturnsOnlyAfterTheQueuedLinesAreWritten()
    {
        CountingSink sink = new();
        Log log = new();
        log.AddSink(sink);

        // Checking the count after each Flush proves that the queued write has finished, not
        // merely that writes catch up at some point.
        for (int i = 1; i <= 1000; i++)
        {
            log.WriteInfo("line {0}", args: i);
            log.Flush();
            Assert.Equal(i, sink.Written);
        }
        log.Dispose();
    }
}
