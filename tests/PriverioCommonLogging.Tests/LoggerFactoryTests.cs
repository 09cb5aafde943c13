/*
 * Checks the logging library in two ways. First, the factory creates one named log file in the
 * given folder, filters by level, and hands back the same logger on later calls. Second, Flush on
 * a Log with a counting sink returns only once every queued line has reached the sink.
 */
using Priverio.Common.Logging.Enums;
using Priverio.Common.Logging.Factory;
using Priverio.Common.Logging.Interfaces;

namespace PriverioCommonLogging.Tests;

public class LoggerFactoryTests
{
    [Fact]
    public void CreatesTheNamedLogFileAndWritesToIt()
    {
        string dir = Path.Combine(Path.GetTempPath(), "addin-logs-" + Guid.NewGuid().ToString("N"));
        ILog log = LoggerFactory.GetLoggerInstance(dir, LogLevel.Info, ToolContext.ExcelAddIn, "S-1", 42);

        log.WriteDebug("dropped");
        log.WriteInfo("workbook opened");
        log.Dispose();

        string file = Assert.Single(Directory.GetFiles(dir));
        // The file name holds the tool context, the number passed last, a compact timestamp and
        // the string passed fourth.
        Assert.Matches(@"PRIVERIO_ExcelAddIn_42_\d{8}T\d{6}_S-1\.log$", file);
        string line = Assert.Single(File.ReadAllLines(file));
        Assert.Contains("[   Info] [ Application]", line);
        Assert.EndsWith("workbook opened", line);
        // A second call with a different folder, level and context returns the first logger rather
        // than creating a new one.
        Assert.Same(log, LoggerFactory.GetLoggerInstance(Path.Combine(dir, "other"), LogLevel.Trace, ToolContext.WordAddIn, "S-2"));
        Directory.Delete(dir, true);
    }
}

public class FlushTests
{
    private sealed class CountingSink : ILogSink
    {
        public int Written;
        public bool CanWrite => true;
        public bool Write(LogLevel level, int threadId, string caller, string text, LoggingContext loggingContext) { Written++; return true; }
        public void Flush() { }
    }

    [Fact]
    public void FlushReturnsOnlyAfterTheQueuedLinesAreWritten()
    {
        CountingSink sink = new();
        Priverio.Common.Logging.Log log = new();
        log.AddSink(sink);

        // The count is checked straight after each Flush, a thousand times, so a flush that
        // returned before the writes finished would be caught.
        for (int i = 1; i <= 1000; i++)
        {
            log.WriteInfo("line " + i);
            log.Flush();
            Assert.Equal(i, sink.Written);
        }
        log.Dispose();
    }
}
