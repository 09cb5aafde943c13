/*
 * Classifies the move from the active version to a target version as upgrade, downgrade or no
 * change, then carries out the matching path: skip, plain MSI install, or msiexec uninstall of the
 * active product followed by install. Decide's result is the input to ExecuteAsync. Every path
 * returns a DowngradeOrchestrationResult that carries the decision and an install result, plus the
 * uninstall result when an uninstall ran or failed its precondition. The downgrade install runs
 * only after the uninstall reports success.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

public sealed class DowngradeOrchestrator : IDowngradeOrchestrator
{
    private readonly IMsiInstallOrchestrator _msiInstallOrchestrator;
    private readonly ILegacyUninstallCommandRunner _legacyUninstallCommandRunner;

    public DowngradeOrchestrator(
        IMsiInstallOrchestrator msiInstallOrchestrator,
        ILegacyUninstallCommandRunner legacyUninstallCommandRunner)
    {
        _msiInstallOrchestrator = msiInstallOrchestrator;
        _legacyUninstallCommandRunner = legacyUninstallCommandRunner;
    }

    public DowngradeDecision Decide(string? activeVersion, System.Version targetVersion)
    {
        // A null or unparsable active version does not block the update; it falls back to a
        // standard install.
        if (!System.Version.TryParse(activeVersion, out var parsedActiveVersion)
            || parsedActiveVersion is null)
        {
            return DowngradeDecision.StandardInstall(
                "standard-install-active-version-unavailable",
                "Active version is unavailable or invalid.");
        }

        var comparison = targetVersion.CompareTo(parsedActiveVersion);
        if (comparison < 0)
        {
            return DowngradeDecision.DowngradeRequired(
                "downgrade-required",
                $"Target version {targetVersion} is lower than active version {parsedActiveVersion}.");
        }

        if (comparison > 0)
        {
            return DowngradeDecision.StandardInstall(
                "standard-install-upgrade",
                $"Target version {targetVersion} is newer than active version {parsedActiveVersion}.");
        }

        return DowngradeDecision.NoInstallRequired(
            "no-version-change",
            $"Target version {targetVersion} matches active version {parsedActiveVersion}.");
    }

    public async Task<DowngradeOrchestrationResult> ExecuteAsync(
        DowngradeDecision decision,
        string? activeProductCode,
        string artifactPath,
        CancellationToken cancellationToken)
    {
        // When no install is needed, the MSI runner is never called and a Skipped install result
        // is built here instead.
        if (!decision.RequiresInstall)
        {
            var skippedInstall = MsiInstallResult.Skipped(
                "msi-install-skipped-no-version-change",
                "No install is required because the active version already matches the target version.");

            return new DowngradeOrchestrationResult(
                DowngradeOrchestrationStatus.InstallSkipped,
                "install-not-required",
                "Install was not required for this version transition.",
                decision,
                skippedInstall,
                UninstallResult: null);
        }

        // An upgrade or unknown active version installs directly, and the install status is
        // translated through MapStandardStatus.
        if (!decision.RequiresDowngrade)
        {
            var installResult = await _msiInstallOrchestrator.InstallAsync(artifactPath, cancellationToken)
                .ConfigureAwait(false);

            return new DowngradeOrchestrationResult(
                MapStandardStatus(installResult.Status),
                installResult.Code,
                installResult.Reason,
                decision,
                installResult,
                UninstallResult: null);
        }

        // The downgrade path needs the installed product code; a blank one fails before any
        // process is started.
        if (string.IsNullOrWhiteSpace(activeProductCode))
        {
            var missingProductCodeUninstall = LegacyUninstallExecutionResult.Fail(
                "downgrade-uninstall-product-code-missing",
                "Downgrade requires an active product code to uninstall.");
            return BuildUninstallFailedResult(decision, missingProductCodeUninstall);
        }

        // The uninstall log goes beside the artifact; for a bare file name, GetDirectoryName gives
        // an empty string and the log path becomes relative to the working directory.
        var uninstallLogPath = Path.Combine(
            Path.GetDirectoryName(artifactPath) ?? string.Empty,
            "msi-uninstall.log");
        var uninstallCommand = new LegacyUninstallCommand(
            "msiexec.exe",
            BuildUninstallArguments(activeProductCode.Trim(), uninstallLogPath),
            IsMsiCommand: true);

        // Runs synchronously, so this method blocks until the uninstall runner returns.
        var uninstallResult = _legacyUninstallCommandRunner.Run(uninstallCommand);
        if (!uninstallResult.Success)
        {
            return BuildUninstallFailedResult(decision, uninstallResult);
        }

        var installOnlyResult = await _msiInstallOrchestrator.InstallAsync(artifactPath, cancellationToken)
            .ConfigureAwait(false);

        // Any other status, including TimedOut or Skipped, is reported as DowngradeInstallFailed,
        // even though the uninstall has already reported success at this point.
        if (installOnlyResult.Status == MsiInstallStatus.Succeeded)
        {
            return new DowngradeOrchestrationResult(
                DowngradeOrchestrationStatus.DowngradeSucceeded,
                "downgrade-succeeded",
                "Downgrade uninstall and install completed successfully.",
                decision,
                installOnlyResult,
                uninstallResult);
        }

        return new DowngradeOrchestrationResult(
            DowngradeOrchestrationStatus.DowngradeInstallFailed,
            "downgrade-install-failed",
            $"Downgrade install failed: {installOnlyResult.Code}: {installOnlyResult.Reason}",
            decision,
            installOnlyResult,
            uninstallResult);
    }

    /// <summary>
    /// Shared by the missing-product-code case and a failed uninstall; the install is recorded as
    /// skipped and the uninstall result is kept for diagnosis.
    /// </summary>
    private static DowngradeOrchestrationResult BuildUninstallFailedResult(
        DowngradeDecision decision,
        LegacyUninstallExecutionResult uninstallResult)
    {
        var skippedInstall = MsiInstallResult.Skipped(
            "downgrade-install-skipped-uninstall-failed",
            "Downgrade install was skipped because uninstall did not succeed.");

        return new DowngradeOrchestrationResult(
            DowngradeOrchestrationStatus.DowngradeUninstallFailed,
            "downgrade-uninstall-failed",
            $"Downgrade uninstall failed: {uninstallResult.Code}: {uninstallResult.Reason}",
            decision,
            skippedInstall,
            uninstallResult);
    }

    /// <summary>
    /// Doubles any embedded quotes, then builds msiexec switches for uninstall (/x), no UI (/qn),
    /// no reboot (/norestart) and a verbose log (/L*v), e.g. /x "{CODE}" /qn /norestart /L*v
    /// "D:\dl\msi-uninstall.log".
    /// </summary>
    private static string BuildUninstallArguments(string productCode, string logPath)
    {
        var escapedProductCode = productCode.Replace("\"", "\"\"", StringComparison.Ordinal);
        var escapedLogPath = logPath.Replace("\"", "\"\"", StringComparison.Ordinal);
        return $"/x \"{escapedProductCode}\" /qn /norestart /L*v \"{escapedLogPath}\"";
    }

    /// <summary>
    /// Succeeded, TimedOut and Skipped have their own statuses; every other install status becomes
    /// InstallFailed.
    /// </summary>
    private static DowngradeOrchestrationStatus MapStandardStatus(MsiInstallStatus status)
    {
        return status switch
        {
            MsiInstallStatus.Succeeded => DowngradeOrchestrationStatus.InstallSucceeded,
            MsiInstallStatus.TimedOut => DowngradeOrchestrationStatus.InstallTimedOut,
            MsiInstallStatus.Skipped => DowngradeOrchestrationStatus.InstallSkipped,
            _ => DowngradeOrchestrationStatus.InstallFailed
        };
    }
}
