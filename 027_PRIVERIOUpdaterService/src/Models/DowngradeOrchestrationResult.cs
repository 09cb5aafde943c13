/*
 * Carries a downgrade attempt's status, code and reason, with optional decision, install and
 * uninstall results.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record DowngradeOrchestrationResult(
    DowngradeOrchestrationStatus Status,
    string Code,
    string Reason,
    DowngradeDecision? Decision,
    MsiInstallResult? InstallResult,
    LegacyUninstallExecutionResult? UninstallResult);
