// Stand-in for the core's logger: the level the UI reads and sets over InterfaceLink (with its expiry
// time), lines written to stdout (017's SpawnCoreService logs each one as "CORE: ...") and to
// PriverioCore.log in the --log_path folder, which OnDeleteLogFiles removes.
using Lanlalor.Priverio.Ui;

namespace PriverioCore;

public sealed class CoreLog
{
    private const LogLevel DefaultLevel = LogLevel.Info;

    private readonly object _lock = new();
    private readonly string? _logFolder;
    private LogLevel _level = DefaultLevel;
    private DateTime? _levelExpiryUtc;

    public CoreLog(string? logFolder)
    {
        _logFolder = string.IsNullOrEmpty(logFolder) ? null : logFolder;
        if (_logFolder != null)
        {
            Directory.CreateDirectory(_logFolder);
        }
    }

    /// <summary>
    /// A level set with an expiry falls back to the default once the expiry has passed.
    /// </summary>
    public LogLevel Level
    {
        get
        {
            lock (_lock)
            {
                if (_levelExpiryUtc is { } expiry && DateTime.UtcNow >= expiry)
                {
                    _level = DefaultLevel;
                    _levelExpiryUtc = null;
                }
                return _level;
            }
        }
    }

    /// <summary>
    /// The expiry comes as UTC "yyyyMMddTHHmmss" (015's PriverioLinkGrpc); empty or unreadable
    /// text sets the level with no expiry.
    /// </summary>
    public void SetLevel(LogLevel level, string expiryTime)
    {
        DateTime? expiry = DateTime.TryParseExact(expiryTime, "yyyyMMddTHHmmss", null,
            System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out var parsed)
            ? parsed
            : null;
        lock (_lock)
        {
            _level = level;
            _levelExpiryUtc = expiry;
        }
        Write(LogLevel.Info, expiry == null ? $"Log level set to {level}" : $"Log level set to {level} until {expiry:u}");
    }

    public void ResetLevel()
    {
        lock (_lock)
        {
            _level = DefaultLevel;
            _levelExpiryUtc = null;
        }
        Write(LogLevel.Info, $"Log level reset to {DefaultLevel}");
    }

    public void Info(string text) => Write(LogLevel.Info, text);

    public void Write(LogLevel level, string text)
    {
        if (level == LogLevel.Undefined || level < Level)
        {
            return;
        }

        var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {text}";
        lock (_lock)
        {
            Console.WriteLine(line);
            if (_logFolder != null)
            {
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }
    }

    public void DeleteLogFiles()
    {
        lock (_lock)
        {
            if (_logFolder != null && File.Exists(LogFile))
            {
                File.Delete(LogFile);
            }
        }
    }

    private string LogFile => Path.Combine(_logFolder!, "PriverioCore.log");
}
