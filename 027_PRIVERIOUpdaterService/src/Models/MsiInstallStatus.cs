/*
 * Four MSI install outcomes; unlike the execution status, this enum has Skipped but has no
 * Cancelled or StartFailed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum MsiInstallStatus
{
    Succeeded,
    Failed,
    TimedOut,
    Skipped
}
