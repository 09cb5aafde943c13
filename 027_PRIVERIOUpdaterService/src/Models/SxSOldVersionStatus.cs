/*
 * Factory methods build each outcome with its fixed Status string and Reason text. Only InUse
 * carries process matches. The other three use an empty array, so ActiveProcesses is never null
 * when built through them.
 */
using System;
using System.Collections.Generic;

namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Correlation result for a single installed "old" version identified during an
/// SxS Overwatch pass.
/// </summary>
public sealed record SxSOldVersionStatus(
    string Version,
    string Status,   // "uninstalled", "in-use", "uninstall-failed", or "skipped"
    string Reason,
    IReadOnlyList<ActiveProcessMatch> ActiveProcesses
)
{
    /// <summary>
    /// The Reason count comes from matches.Count, so two matches for version 2.1 read "Old version
    /// 2.1 is still in use by 2 active process(es)." A null list throws when Count is read.
    /// </summary>
    public static SxSOldVersionStatus InUse(string version, IReadOnlyList<ActiveProcessMatch> matches) =>
        new(version, "in-use", $"Old version {version} is still in use by {matches.Count} active process(es).", matches);

    public static SxSOldVersionStatus Uninstalled(string version) =>
        new(version, "uninstalled", $"Old version {version} was successfully uninstalled.", Array.Empty<ActiveProcessMatch>());

    /// <summary>
    /// The caller's reason is stored unchanged as Reason, unlike Uninstalled, which builds its own
    /// text.
    /// </summary>
    public static SxSOldVersionStatus UninstallFailed(string version, string reason) =>
        new(version, "uninstall-failed", reason, Array.Empty<ActiveProcessMatch>());

    public static SxSOldVersionStatus Skipped(string version, string reason) =>
        new(version, "skipped", reason, Array.Empty<ActiveProcessMatch>());
}
