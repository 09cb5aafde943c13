/*
 * Describes how to launch an MSI installer process and records how that run ended, before any
 * judgement of success. The result's factory methods fix each Status to its Code, and only
 * Completed carries an exit code; every other outcome leaves ExitCode null.
 */
using System;

namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Describes the MSI installer process invocation.
/// </summary>
public sealed record MsiInstallCommand(
    string FileName,
    string Arguments,
    string ArtifactPath,
    string LogPath);

/// <summary>
/// Captures raw process completion details of an MSI installer run.
/// </summary>
public sealed record MsiInstallExecutionResult(
    MsiInstallExecutionStatus Status,
    int? ExitCode,
    string Code,
    string Reason)
{
    /// <summary>
    /// Any exit code, zero or not, yields Completed, so callers must inspect ExitCode themselves.
    /// </summary>
    public static MsiInstallExecutionResult Completed(int exitCode) =>
        new(MsiInstallExecutionStatus.Completed, exitCode, "msi-install-process-completed", "MSI process exited.");

    /// <summary>
    /// TotalMinutes is a double, so the reason can show a fraction: a 90-second timeout reads as
    /// 1.5 minutes.
    /// </summary>
    public static MsiInstallExecutionResult TimedOut(TimeSpan timeout) =>
        new(MsiInstallExecutionStatus.TimedOut, null, "msi-install-timeout", $"MSI process exceeded timeout of {timeout.TotalMinutes} minutes.");

    public static MsiInstallExecutionResult Cancelled() =>
        new(MsiInstallExecutionStatus.Cancelled, null, "msi-install-cancelled", "MSI process was cancelled.");

    public static MsiInstallExecutionResult StartFailed(string reason) =>
        new(MsiInstallExecutionStatus.StartFailed, null, "msi-install-start-failed", reason);

    /// <summary>
    /// Unlike the other factories, the caller supplies the code here, so Failed results share no
    /// fixed code.
    /// </summary>
    public static MsiInstallExecutionResult Fail(string code, string reason) =>
        new(MsiInstallExecutionStatus.Failed, null, code, reason);
}
