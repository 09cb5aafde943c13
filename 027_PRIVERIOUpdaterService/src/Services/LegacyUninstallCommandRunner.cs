/*
 * Runs a legacy uninstall command as a hidden child process and turns its outcome into a result
 * with a failure code. Run starts the process and waits up to ten minutes. On timeout it kills the
 * whole process tree. Otherwise it judges the exit code through IsSuccessfulExitCode, which
 * accepts more codes for MSI commands.
 */
using System.Diagnostics;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class LegacyUninstallCommandRunner : ILegacyUninstallCommandRunner
{
    /// <summary>
    /// Passed to WaitForExit as 600000 milliseconds.
    /// </summary>
    private static readonly TimeSpan ExecutionTimeout = TimeSpan.FromMinutes(10);

    public LegacyUninstallExecutionResult Run(LegacyUninstallCommand command)
    {
        var startInfo = new ProcessStartInfo
        {
            FileName = command.FileName,
            Arguments = command.Arguments,
            UseShellExecute = false,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden
        };

        try
        {
            using var process = new Process { StartInfo = startInfo };
            if (!process.Start())
            {
                return LegacyUninstallExecutionResult.Fail(
                    "legacy-root-uninstall-start-failed",
                    $"Process '{command.FileName}' did not start.");
            }

            // On timeout, TryKill ends the process and its children, so no uninstaller keeps
            // running after the failure is reported.
            if (!process.WaitForExit((int)ExecutionTimeout.TotalMilliseconds))
            {
                TryKill(process);
                return LegacyUninstallExecutionResult.Fail(
                    "legacy-root-uninstall-timeout",
                    $"Uninstall process exceeded timeout of {ExecutionTimeout.TotalMinutes} minutes.");
            }

            var exitCode = process.ExitCode;
            if (IsSuccessfulExitCode(command, exitCode))
            {
                return LegacyUninstallExecutionResult.Ok(exitCode);
            }

            return LegacyUninstallExecutionResult.Fail(
                "legacy-root-uninstall-exit-code",
                $"Uninstall process exited with code {exitCode}.",
                exitCode);
        }
        catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
        {
            // InvalidOperationException and Win32Exception raised while starting, such as for a
            // missing executable, land here; other exceptions are not caught.
            return LegacyUninstallExecutionResult.Fail(
                "legacy-root-uninstall-launch-failed",
                $"Failed to start uninstall process: {ex.Message}.");
        }
    }

    private static bool IsSuccessfulExitCode(LegacyUninstallCommand command, int exitCode)
    {
        if (!command.IsMsiCommand)
        {
            return exitCode == 0;
        }

        // For MSI commands, 3010 (reboot required) and 1641 (reboot started) also count as
        // success; any other command must return exactly 0.
        return exitCode is 0 or 3010 or 1641;
    }

    private static void TryKill(Process process)
    {
        // A process that exits between this check and Kill makes Kill throw, and the empty catch
        // below absorbs that.
        if (process.HasExited)
        {
            return;
        }

        try
        {
            process.Kill(entireProcessTree: true);
        }
        catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception or NotSupportedException)
        {
        }
    }
}
