/*
 * Records the final outcome of an MSI install attempt as a status, a code, a reason, and
 * optionally an exit code and log path. Success is true only for the Succeeded status. Succeeded
 * requires both an exit code and a log path, while TimedOut and Skipped always leave ExitCode
 * null.
 */
namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Represents the outcome of an MSI install attempt.
/// </summary>
public sealed record MsiInstallResult(
    MsiInstallStatus Status,
    string Code,
    string Reason,
    int? ExitCode,
    string? LogPath)
{
    public bool Success => Status == MsiInstallStatus.Succeeded;

    public static MsiInstallResult Succeeded(string code, string reason, int exitCode, string logPath) =>
        new(MsiInstallStatus.Succeeded, code, reason, exitCode, logPath);

    public static MsiInstallResult Failed(string code, string reason, int? exitCode, string? logPath) =>
        new(MsiInstallStatus.Failed, code, reason, exitCode, logPath);

    public static MsiInstallResult TimedOut(string code, string reason, string? logPath) =>
        new(MsiInstallStatus.TimedOut, code, reason, null, logPath);

    /// <summary>
    /// The log path is optional here and defaults to null.
    /// </summary>
    public static MsiInstallResult Skipped(string code, string reason, string? logPath = null) =>
        new(MsiInstallStatus.Skipped, code, reason, null, logPath);
}
