/*
 * Installs a staged MSI silently and classifies the outcome. InstallAsync checks the artifact path
 * and builds an msiexec command that writes a verbose log beside the artifact. It hands the
 * command to the executor with the configured timeout. It then maps the executor status and exit
 * code to a succeeded, failed, timed-out or skipped result that carries the log path.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class MsiInstallOrchestrator : IMsiInstallOrchestrator
{
    /// <summary>
    /// Used when the options give a zero or negative MsiInstallTimeout, so the executor never
    /// receives a timeout it would reject.
    /// </summary>
    private static readonly TimeSpan DefaultInstallTimeout = TimeSpan.FromMinutes(20);

    private readonly IMsiInstallExecutor _executor;
    private readonly TimeSpan _installTimeout;

    public MsiInstallOrchestrator(IMsiInstallExecutor executor, UpdaterOptions options)
    {
        _executor = executor;
        _installTimeout = options.MsiInstallTimeout > TimeSpan.Zero
            ? options.MsiInstallTimeout
            : DefaultInstallTimeout;
    }

    public async Task<MsiInstallResult> InstallAsync(string artifactPath, CancellationToken cancellationToken)
    {
        // The three checks run in order and return Skipped, not Failed, so a missing or wrong
        // artifact is reported without running msiexec.
        if (string.IsNullOrWhiteSpace(artifactPath))
        {
            return MsiInstallResult.Skipped(
                "msi-install-skipped-artifact-path-missing",
                "No staged MSI artifact path was provided.");
        }

        if (!File.Exists(artifactPath))
        {
            return MsiInstallResult.Skipped(
                "msi-install-skipped-artifact-missing",
                $"Staged MSI artifact '{artifactPath}' does not exist.");
        }

        if (!artifactPath.EndsWith(".msi", StringComparison.OrdinalIgnoreCase))
        {
            return MsiInstallResult.Skipped(
                "msi-install-skipped-artifact-invalid-extension",
                $"Staged artifact '{artifactPath}' is not an MSI.");
        }

        // For example, an artifact at C:\Staging\App.msi logs to C:\Staging\msi-install.log, the
        // same file for every run from that folder.
        var logPath = Path.Combine(
            Path.GetDirectoryName(artifactPath) ?? string.Empty,
            "msi-install.log");

        var command = BuildCommand(artifactPath, logPath);
        var executionResult = await _executor
            .ExecuteAsync(command, _installTimeout, cancellationToken)
            .ConfigureAwait(false);

        if (executionResult.Status == MsiInstallExecutionStatus.TimedOut)
        {
            return MsiInstallResult.TimedOut(
                "msi-install-timeout",
                executionResult.Reason,
                logPath);
        }

        // Cancellation is reported as Skipped rather than Failed.
        if (executionResult.Status == MsiInstallExecutionStatus.Cancelled)
        {
            return MsiInstallResult.Skipped(
                "msi-install-skipped-cancelled",
                executionResult.Reason,
                logPath);
        }

        // Start and execution failures keep the executor's own code and reason.
        if (executionResult.Status is MsiInstallExecutionStatus.StartFailed or MsiInstallExecutionStatus.Failed)
        {
            return MsiInstallResult.Failed(
                executionResult.Code,
                executionResult.Reason,
                executionResult.ExitCode,
                logPath);
        }

        // Reaching here means the executor reported no timeout, cancellation or failure. Without
        // an exit code the outcome cannot be judged, so it counts as a failure.
        if (executionResult.ExitCode is null)
        {
            return MsiInstallResult.Failed(
                "msi-install-exit-code-missing",
                "MSI process completed without an exit code.",
                exitCode: null,
                logPath: logPath);
        }

        return MapExitCode(executionResult.ExitCode.Value, logPath);
    }

    private static MsiInstallCommand BuildCommand(string artifactPath, string logPath)
    {
        // Embedded quotes are doubled and each path is wrapped in quotes so spaces survive. The
        // result reads /i "C:\Staging\App.msi" /qn /norestart /L*v "C:\Staging\msi-install.log",
        // which means install with no UI, no automatic restart and verbose logging.
        var quotedArtifactPath = artifactPath.Replace("\"", "\"\"", StringComparison.Ordinal);
        var quotedLogPath = logPath.Replace("\"", "\"\"", StringComparison.Ordinal);
        var arguments = $"/i \"{quotedArtifactPath}\" /qn /norestart /L*v \"{quotedLogPath}\"";

        return new MsiInstallCommand("msiexec.exe", arguments, artifactPath, logPath);
    }

    private static MsiInstallResult MapExitCode(int exitCode, string logPath)
    {
        // Exit codes 0, 3010 and 1641 count as success, the last two noting that a reboot is
        // needed or was started. 1618, 1602 and 1603 get their own failure codes, and every other
        // value gets a generic failure that includes the number.
        return exitCode switch
        {
            0 => MsiInstallResult.Succeeded(
                "msi-install-succeeded",
                "MSI installation completed successfully.",
                exitCode,
                logPath),
            3010 => MsiInstallResult.Succeeded(
                "msi-install-succeeded-reboot-required",
                "MSI installation completed and requires reboot.",
                exitCode,
                logPath),
            1641 => MsiInstallResult.Succeeded(
                "msi-install-succeeded-reboot-initiated",
                "MSI installation completed and initiated reboot.",
                exitCode,
                logPath),
            1618 => MsiInstallResult.Failed(
                "msi-install-failed-install-in-progress",
                "Another installation is already in progress (exit code 1618).",
                exitCode,
                logPath),
            1602 => MsiInstallResult.Failed(
                "msi-install-failed-user-cancelled",
                "MSI installation was cancelled (exit code 1602).",
                exitCode,
                logPath),
            1603 => MsiInstallResult.Failed(
                "msi-install-failed-fatal-error",
                "MSI installation failed with a fatal error (exit code 1603).",
                exitCode,
                logPath),
            _ => MsiInstallResult.Failed(
                "msi-install-failed-exit-code",
                $"MSI installation failed with exit code {exitCode}.",
                exitCode,
                logPath)
        };
    }
}
