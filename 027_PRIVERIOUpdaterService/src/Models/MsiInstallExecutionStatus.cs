/*
 * Five MSI run outcomes that keep StartFailed separate from the general Failed, TimedOut and
 * Cancelled.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum MsiInstallExecutionStatus
{
    Completed,
    TimedOut,
    Cancelled,
    StartFailed,
    Failed
}
