/*
 * Seven outcomes: four are Install-prefixed, and three are Downgrade-prefixed and tell a downgrade
 * success apart from an uninstall failure or an install failure.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum DowngradeOrchestrationStatus
{
    InstallSucceeded,
    InstallTimedOut,
    InstallSkipped,
    InstallFailed,
    DowngradeSucceeded,
    DowngradeUninstallFailed,
    DowngradeInstallFailed
}
