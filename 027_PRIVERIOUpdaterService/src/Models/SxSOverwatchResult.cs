using System;
using System.Collections.Generic;

namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Top-level result from one SxS Overwatch pass.  Returned to the caller so
/// <see cref="Service.UpdateOrchestrator"/> can decide whether to block the
/// normal remediation tick and log the outcome.
/// </summary>
public sealed record SxSOverwatchResult(
    bool IsSxSActive,
    bool BlockTick,
    string Code,
    string Reason,
    IReadOnlyList<SxSOldVersionStatus> VersionStatuses
)
{
    /// <summary>
    /// Both non-SxS results report IsSxSActive false and block nothing, so a missing primary
    /// version is treated like single-version mode.
    /// </summary>
    public static SxSOverwatchResult NotInSxSMode() =>
        new(false, false, "sxs-not-active", "Single version installed — not in side-by-side mode.", Array.Empty<SxSOldVersionStatus>());

    public static SxSOverwatchResult NoPrimaryVersion() =>
        new(false, false, "sxs-no-primary-version", "No primary version set in registry — skipping SxS overwatch.", Array.Empty<SxSOldVersionStatus>());

    /// <summary>
    /// Side-by-side mode is active but the air gap has not yet elapsed, so
    /// uninstalling old versions is deferred.
    /// </summary>
    /// <param name="firstDetectedUtc">When side-by-side mode was first detected.</param>
    /// <param name="airGap">The air-gap duration before an uninstall may be attempted.</param>
    public static SxSOverwatchResult AirGapPending(DateTimeOffset firstDetectedUtc, TimeSpan airGap) =>
        new(
            IsSxSActive: true,
            BlockTick: false,
            Code: "sxs-air-gap-pending",
            Reason: $"Side-by-side mode first detected at {firstDetectedUtc:u}. " +
                    $"Uninstall is deferred for {airGap.TotalMinutes:F0} minutes. " +
                    $"Air gap expires at {firstDetectedUtc + airGap:u}.",
            VersionStatuses: Array.Empty<SxSOldVersionStatus>()
        );

    /// <summary>
    /// Deferral here does not block the tick; the versions are re-checked on a later pass instead.
    /// </summary>
    public static SxSOverwatchResult OldVersionsInUse(IReadOnlyList<SxSOldVersionStatus> statuses) =>
        new(true, false, "sxs-old-versions-in-use", "Old version(s) still in use — uninstall deferred.", statuses);

    /// <summary>
    /// SxS is active but nothing was uninstalled, so statuses may hold only skipped entries and the
    /// tick proceeds.
    /// </summary>
    public static SxSOverwatchResult NoActionNeeded(IReadOnlyList<SxSOldVersionStatus> statuses) =>
        new(true, false, "sxs-active-no-action-needed", "Side-by-side mode active — no uninstall action required this tick.", statuses);

    /// <summary>
    /// Only result that sets BlockTick, so the normal remediation tick runs after every other
    /// outcome, including pending air gap and in-use versions.
    /// </summary>
    public static SxSOverwatchResult UninstallAttempted(IReadOnlyList<SxSOldVersionStatus> statuses) =>
        new(true, true, "sxs-uninstall-attempted", "Old version uninstall attempted — blocking tick for re-assessment.", statuses);
}
