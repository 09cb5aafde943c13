/*
 * Runs a one-time migration that removes the older root installation, by running the uninstall
 * command recorded in its HKLM key once at least one side-by-side version exists. Execute applies
 * a fixed series of checks and returns at the first one that decides the outcome. It mutates the
 * caller's UpdaterState in place, recording the license key snapshot and the completion flag. Only
 * a successful uninstall sets the flag, so blocked, not-required and failed runs are attempted
 * again on a later call.
 */
using System.Runtime.Versioning;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Removes the legacy root install once a side-by-side versioned layout is present. The license key
/// found under the legacy root is captured into the updater state before removal.
/// </summary>
[SupportedOSPlatform("windows")]
public sealed class LegacyRootUninstallMigration : ILegacyRootUninstallMigration
{
    private const string UninstallStringValueName = "UninstallString";

    /// <summary>
    /// Rule handed to the activity gate; while it reports a match as active, the uninstall is
    /// blocked.
    /// </summary>
    private static readonly IReadOnlyList<PriverioProcessRule> LegacyProcessRules =
    [
        new PriverioProcessRule("Legacy exe", @"C:\Program Files\WELTERIA Cloud\Cloud Drive Mapper")
    ];

    private readonly IRegistryHiveReader _registryHiveReader;
    private readonly IPriverioActivitySafetyGate _priverioActivitySafetyGate;
    private readonly ILegacyUninstallCommandRunner _commandRunner;
    private readonly string _registryRootPath;
    private readonly string _licenseKeyValueName;
    private readonly ILog _log;

    public LegacyRootUninstallMigration(
        IRegistryHiveReader registryHiveReader,
        IPriverioActivitySafetyGate priverioActivitySafetyGate,
        ILegacyUninstallCommandRunner commandRunner,
        UpdaterOptions options,
        ILog log)
    {
        _registryHiveReader = registryHiveReader;
        _priverioActivitySafetyGate = priverioActivitySafetyGate;
        _commandRunner = commandRunner;
        _registryRootPath = options.RegistryRootPath;
        _licenseKeyValueName = options.LicenseKeyValueName;
        _log = log;
    }

    public LegacyRootUninstallMigrationResult Execute(
        UpdaterState state,
        IReadOnlyList<System.Version> installedVersions)
    {
        // The flag set after a successful run makes every later call return immediately.
        if (state.LegacyRootUninstallCompleted)
        {
            return LegacyRootUninstallMigrationResult.AlreadyCompleted(
                "legacy-root-uninstall-already-completed",
                "Legacy root uninstall migration was already completed.");
        }

        // The root install is removed only when a versioned install exists to replace it; with
        // none, nothing changes and the flag stays false.
        if (installedVersions.Count == 0)
        {
            return LegacyRootUninstallMigrationResult.NotRequired(
                "legacy-root-uninstall-not-required-no-versioned-installs",
                "No side-by-side installed versions were found.");
        }

        // A blank configured path is a failure, whereas a path whose key is absent is treated
        // below as not required.
        if (string.IsNullOrWhiteSpace(_registryRootPath))
        {
            return LegacyRootUninstallMigrationResult.Failed(
                "legacy-root-uninstall-registry-root-missing",
                "RegistryRootPath is not configured.");
        }

        using IRegistryKeyHandle? rootKey = _registryHiveReader.OpenLocalMachineSubKey(_registryRootPath);
        if (rootKey is null)
        {
            return LegacyRootUninstallMigrationResult.NotRequired(
                "legacy-root-uninstall-not-required-root-key-missing",
                $"HKLM '{_registryRootPath}' was not found.");
        }

        // The snapshot is taken before the remaining checks. The license key is therefore captured
        // even when the uninstall string is empty, or the uninstall is blocked or fails.
        SnapshotLicenseKey(state, rootKey);

        string? uninstallString = rootKey.GetValue(UninstallStringValueName) as string;
        if (string.IsNullOrWhiteSpace(uninstallString))
        {
            return LegacyRootUninstallMigrationResult.NotRequired(
                "legacy-root-uninstall-not-required-uninstall-string-missing",
                $@"HKLM '{_registryRootPath}\{UninstallStringValueName}' is empty.");
        }

        // The process check runs only once there is something to uninstall, and before the command
        // is parsed or launched.
        PriverioActivityCheckResult activity = _priverioActivitySafetyGate.CheckActivity(LegacyProcessRules);
        if (activity.IsActive)
        {
            return LegacyRootUninstallMigrationResult.Blocked(
                "legacy-root-uninstall-blocked-processes-active",
                activity.Reason);
        }

        // The parser's code and reason are returned unchanged, so callers see the parser's
        // specific failure codes.
        if (!LegacyUninstallCommandParser.TryParse(uninstallString, out LegacyUninstallCommand? command, out string code, out string reason))
        {
            return LegacyRootUninstallMigrationResult.Failed(code, reason);
        }

        // TryParse sets a command whenever it returns true, which is why the null-forgiving
        // operator is used here.
        LegacyUninstallExecutionResult execution = _commandRunner.Run(command!);
        if (!execution.Success)
        {
            return LegacyRootUninstallMigrationResult.Failed(execution.Code, execution.Reason);
        }

        // This is the only place the flag is set, and only after the runner reports success.
        state.LegacyRootUninstallCompleted = true;
        // ExitCode is nullable, so the message includes a code only when the runner supplied one.
        string completeReason = execution.ExitCode is int exitCode
            ? $"Legacy uninstall completed with exit code {exitCode}."
            : "Legacy uninstall completed.";
        _log.WriteInfo(completeReason);

        return LegacyRootUninstallMigrationResult.Completed(
            "legacy-root-uninstall-completed",
            completeReason);
    }

    /// <summary>
    /// An earlier snapshot is replaced only by a non-blank string value; a missing or blank value
    /// leaves the previous snapshot untouched. An unset value name skips the snapshot entirely.
    /// </summary>
    private void SnapshotLicenseKey(UpdaterState state, IRegistryKeyHandle rootKey)
    {
        if (string.IsNullOrWhiteSpace(_licenseKeyValueName))
        {
            return;
        }

        string? key = rootKey.GetValue(_licenseKeyValueName) as string;
        if (!string.IsNullOrWhiteSpace(key))
        {
            state.MachineLicenseKeySnapshot = key.Trim();
        }
    }
}
