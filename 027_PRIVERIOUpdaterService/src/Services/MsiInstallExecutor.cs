/*
 * Runs an MSI command as a hidden process and reports whether it completed, timed out, was
 * cancelled or failed to start. ExecuteAsync races the process exit against a timeout delay and a
 * cancellation delay. When the exit does not finish first, it kills the process tree. It returns
 * the exit code only on completion.
 */
using System.Diagnostics;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class MsiInstallExecutor : IMsiInstallExecutor
{
    public async Task<MsiInstallExecutionResult> ExecuteAsync(
        MsiInstallCommand command,
        TimeSpan timeout,
        CancellationToken cancellationToken)
    {
        // A zero or negative timeout is refused before any process starts.
        if (timeout <= TimeSpan.Zero)
        {
            return MsiInstallExecutionResult.Fail(
                "msi-install-timeout-invalid",
                $"Configured MSI timeout '{timeout}' is invalid.");
        }

        var startInfo = new ProcessStartInfo
        {
            FileName = command.FileName,
            Arguments = command.Arguments,
            UseShellExecute = false,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden,
            WorkingDirectory = Path.GetDirectoryName(command.ArtifactPath) ?? string.Empty
        };

        try
        {
            using var process = new Process { StartInfo = startInfo };
            if (!process.Start())
            {
                return MsiInstallExecutionResult.StartFailed($"Process '{command.FileName}' did not start.");
            }

            // The exit wait takes no token, so it is never cancelled itself; cancellation is
            // observed only through cancelTask.
            var exitTask = process.WaitForExitAsync(CancellationToken.None);
            var timeoutTask = Task.Delay(timeout);
            // An infinite delay tied to the token completes, as cancelled, the moment the token
            // fires. This lets WhenAny notice cancellation, and WhenAny returns that task without
            // throwing.
            var cancelTask = Task.Delay(Timeout.InfiniteTimeSpan, cancellationToken);

            var finished = await Task.WhenAny(exitTask, timeoutTask, cancelTask).ConfigureAwait(false);
            if (finished == exitTask)
            {
                // Awaiting surfaces any fault from the wait and ensures the process has exited
                // before ExitCode is read.
                await exitTask.ConfigureAwait(false);
                return MsiInstallExecutionResult.Completed(process.ExitCode);
            }

            TryKill(process);

            if (finished == timeoutTask)
            {
                return MsiInstallExecutionResult.TimedOut(timeout);
            }

            return MsiInstallExecutionResult.Cancelled();
        }
        catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
        {
            return MsiInstallExecutionResult.StartFailed($"Failed to start MSI process: {ex.Message}");
        }
        catch (Exception ex)
        {
            // Anything else, for example Task.Delay rejecting a timeout longer than it supports,
            // becomes a generic execution failure.
            return MsiInstallExecutionResult.Fail(
                "msi-install-execution-failed",
                $"MSI process execution failed: {ex.Message}");
        }
    }

    private static void TryKill(Process process)
    {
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
