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

        log.WriteInfo("hidden {0}", args: 1);
        log.WriteWarning("shown {0}", new LogContext { Category = "Link" }, args: 2);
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
