/*
 * Five legacy root uninstall migration outcomes, ranging from NotRequired and AlreadyCompleted to
 * Blocked and Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum LegacyRootUninstallMigrationStatus
{
    NotRequired,
    AlreadyCompleted,
    Completed,
    Blocked,
    Failed
}
