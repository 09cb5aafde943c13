/*
 * Outcome of running a legacy uninstall, with a success flag, optional exit code, code and reason.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record LegacyUninstallExecutionResult(
    bool Success,
    int? ExitCode,
    string Code,
    string Reason)
{
    public static LegacyUninstallExecutionResult Ok(int exitCode)
        => new(true, exitCode, "ok", "OK");

    /// <summary>
    /// Exit code stays null unless supplied, unlike Ok, which always records one.
    /// </summary>
    public static LegacyUninstallExecutionResult Fail(string code, string reason, int? exitCode = null)
        => new(false, exitCode, code, reason);
}
