/*
 * Runs the OneDrive executable with command-line arguments and waits until no OneDrive process
 * remains. WaitForStoppedAsync sends /shutdown through ExecuteCommand. It then polls
 * IsOneDriveRunning every 500 ms until the process has been absent for 2 seconds in a row, or
 * until the timeout passes. Time comes from ISystemClock and waiting from IDelayer, never from the
 * real clock directly.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Services;

internal sealed class OneDriveController : IOneDriveController
{
    private readonly IProcessRunner _processRunner;
    private readonly IFileSystem _fileSystem;
    private readonly ISystemClock _clock;
    private readonly IDelayer _delayer;
    private readonly WELTERIA.PRIVERIO.Logger.ILog _log;

    public OneDriveController(IProcessRunner processRunner, IFileSystem fileSystem, ISystemClock clock, IDelayer delayer, WELTERIA.PRIVERIO.Logger.ILog log)
    {
        _processRunner = processRunner;
        _fileSystem = fileSystem;
        _clock = clock;
        _delayer = delayer;
        _log = log;
    }

    /// <summary>
    /// Never throws: a missing executable only logs a warning, and any other error is logged. The
    /// wait is capped at 15000 ms (15 s) and its result is not checked, so the "issued" line is
    /// logged whether or not the process exited.
    /// </summary>
    public void ExecuteCommand(string argument, string oneDriveExe)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(oneDriveExe) || !_fileSystem.FileExists(oneDriveExe))
            {
                _log.WriteWarning("Could not locate OneDrive.exe for '{0}' command.", null, "ExecuteCommand", argument);
                return;
            }

            var psi = new ProcessStartInfo
            {
                FileName = oneDriveExe,
                Arguments = argument,
                CreateNoWindow = true,
                UseShellExecute = false
            };

            var proc = _processRunner.Start(psi);
            if (proc != null)
            {
                proc.WaitForExit(15000);
            }
            _log.WriteInfo("OneDrive {0} command issued.", null, "ExecuteCommand", argument);
        }
        catch (Exception ex)
        {
            _log.WriteError("Error running OneDrive {0}: {1}", null, "ExecuteCommand", argument, ex.Message);
        }
    }

    /// <summary>
    /// Debounced poll. Example with a 10 s timeout: at t=0 the process is absent, so quietSince=0.
    /// The checks at 0.5, 1.0 and 1.5 s still see no process. At t=2.0 s the quiet span reaches 2 s
    /// and the method returns true. If the process is seen at t=1.0 s, quietSince resets and the
    /// count starts over. Returns false once the deadline passes.
    /// </summary>
    public async Task<bool> WaitForStoppedAsync(string oneDriveExe, TimeSpan timeout)
    {
        ExecuteCommand("/shutdown", oneDriveExe);

        TimeSpan debouncePeriod = TimeSpan.FromSeconds(2);
        TimeSpan pollInterval = TimeSpan.FromMilliseconds(500);

        DateTime deadline = _clock.UtcNow + timeout;
        DateTime? quietSince = null;

        while (_clock.UtcNow < deadline)
        {
            if (IsOneDriveRunning(oneDriveExe))
            {
                if (quietSince.HasValue)
                {
                    _log.WriteDebug("OneDrive reappeared after quiet window; resetting debounce.");
                }
                quietSince = null;
            }
            else
            {
                // ??= keeps the first quiet timestamp. Only a sighting of the process resets it.
                quietSince ??= _clock.UtcNow;
                if (_clock.UtcNow - quietSince.Value >= debouncePeriod)
                {
                    _log.WriteInfo("OneDrive confirmed stopped (quiet for {0}s).", null, "WaitForStoppedAsync", debouncePeriod.TotalSeconds);
                    return true;
                }
            }
            await _delayer.DelayAsync(pollInterval);
        }

        _log.WriteWarning("OneDrive did not reach stable stopped state within {0}s.", null, "WaitForStoppedAsync", timeout.TotalSeconds);
        return false;
    }

    /// <summary>
    /// Checks in two stages: first any process named "OneDrive", then, if a path is given, any
    /// process whose main module path matches it case-insensitively. Every process object fetched
    /// is disposed in both stages.
    /// </summary>
    private bool IsOneDriveRunning(string oneDriveExePath)
    {
        var processes = _processRunner.GetProcessesByName("OneDrive");
        try
        {
            if (processes.Count > 0)
            {
                return true;
            }
        }
        finally
        {
            // Runs even when returning true, so every process matched by name is disposed.
            foreach (var p in processes) p.Dispose();
        }

        if (string.IsNullOrWhiteSpace(oneDriveExePath))
        {
            return false;
        }

        foreach (var p in _processRunner.GetAllProcesses())
        {
            try
            {
                var path = p.TryGetMainModulePath();
                // A null or empty module path never counts as a match.
                if (!string.IsNullOrWhiteSpace(path) && string.Equals(path, oneDriveExePath, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            finally
            {
                p.Dispose();
            }
        }

        return false;
    }
}
