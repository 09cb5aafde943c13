/*
 * Reports a legacy root uninstall migration step as a status with a code and reason, each status
 * having its own factory method.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record LegacyRootUninstallMigrationResult(
    LegacyRootUninstallMigrationStatus Status,
    string Code,
    string Reason)
{
    /// <summary>
    /// True only for Blocked and Failed; NotRequired, AlreadyCompleted and Completed all yield
    /// false.
    /// </summary>
    public bool ShouldBlockTick => Status is LegacyRootUninstallMigrationStatus.Blocked or LegacyRootUninstallMigrationStatus.Failed;

    /// <summary>
    /// Each factory only fixes the status; code and reason pass through unchanged, so empty text is
    /// kept as given.
    /// </summary>
    public static LegacyRootUninstallMigrationResult NotRequired(string code, string reason)
        => new(LegacyRootUninstallMigrationStatus.NotRequired, code, reason);

    public static LegacyRootUninstallMigrationResult AlreadyCompleted(string code, string reason)
        => new(LegacyRootUninstallMigrationStatus.AlreadyCompleted, code, reason);

    public static LegacyRootUninstallMigrationResult Completed(string code, string reason)
        => new(LegacyRootUninstallMigrationStatus.Completed, code, reason);

    public static LegacyRootUninstallMigrationResult Blocked(string code, string reason)
        => new(LegacyRootUninstallMigrationStatus.Blocked, code, reason);

    public static LegacyRootUninstallMigrationResult Failed(string code, string reason)
        => new(LegacyRootUninstallMigrationStatus.Failed, code, reason);
}
