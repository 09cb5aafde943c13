using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using  System;
using System.Diagnostics;
using System.IO;

namespace PRIVERIO.Client.Common
{
    // Crash generation: On-demand via configuration (DevelopmentCrashProcess and DevelopmentCrashTrigger), not command line options
    //
    // How this works:
    //    Process Name matching is case-insensitive: e.g. "priverio.client.agent.exe" will match "PRIVERIO.Client.Agent.exe"
    //    File name matching is case-insensitive: e.g. "file.txt" will match "File.TXT"
    //    The generator always checks only the file name part of the path against DevelopmentCrashTrigger
    //
    // By default crashes are disabled:
    //    DevelopmentCrashProcess = ""
    //    DevelopmentCrashTrigger = ""

    public sealed class TestCrashGenerator
    {
        private readonly IConfig _config;
        private readonly ILog _log;
        private readonly string _processFileName;
        private ICrashInvoker _crashInvoker;

        public TestCrashGenerator(
            IConfig config,
            ILog log,
            ICrashInvoker crashInvoker = null)
        {
            _config = config;
            _log = log;
            // With no invoker passed in, a match really kills the process.
            _crashInvoker = crashInvoker ?? new AccessViolationCrashInvoker();

            // Resolved once at construction; if MainModule is unavailable the name is empty and
            // never matches a configured process.
            _processFileName = Path.GetFileName(Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty);
        }

        /// <summary>
        /// Triggers a STATUS_ACCESS_VIOLATION crash if the path's file name matches the configured crash trigger.
        /// Set both DevelopmentCrashProcess and DevelopmentCrashTrigger to enable; leave either empty to disable.
        /// </summary>
        /// <param name="path">Full path including file name.</param>
        public void SimulateCrashIfNeeded(string path)
        {
            // Either setting blank or whitespace turns the feature off.
            if (string.IsNullOrWhiteSpace(_config.DevelopmentCrashTrigger) || string.IsNullOrWhiteSpace(_config.DevelopmentCrashProcess))
            {
                return;
            }

            // Exact name comparison, ignoring case only; a path or missing extension in the
            // setting will not match.
            if (!string.Equals(_processFileName, _config.DevelopmentCrashProcess, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Only the last segment of path is compared, so the same file name in any folder
            // triggers.
            if (string.Equals(Path.GetFileName(path), _config.DevelopmentCrashTrigger, StringComparison.OrdinalIgnoreCase))
            {
                _log.WriteWarning("{0} is about to cause a STATUS_ACCESS_VIOLATION crash - the specified path {1} matches DevelopmentCrashTrigger", null, nameof(SimulateCrashIfNeeded), _processFileName, path);
                // Flush before crashing so the warning reaches the log before the process dies.
                _log.Flush();
                _crashInvoker.ForceCrash();
            }
        }
    }
}
