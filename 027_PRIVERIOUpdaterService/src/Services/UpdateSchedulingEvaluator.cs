/*
 * Decides whether a candidate version may be installed now and returns an Allow or Defer decision
 * with a code and a reason. It records the candidate and its first-seen time on the UpdaterState
 * it is given, so the caller's state changes as a side effect. The hold-back keeps counting from
 * the first sighting only if the caller passes the same state between calls. The checks run in a
 * fixed order: missing candidate, then the no-sooner-than days, then UpdateOnNextRestart, then the
 * allowed-hours window that AllowedUpdateHoursParser reads.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Tracks when the candidate version was first seen, holds it back for UpdateNoSoonerThanDays
/// (counted from its release timestamp when known), then applies the allowed-hours window in the
/// machine's local time. UpdateOnNextRestart has no hours window.
/// </summary>
public sealed class UpdateSchedulingEvaluator : IUpdateSchedulingEvaluator
{
    /// <summary>
    /// Earlier checks win. A hold-back deferral is returned even when UpdateOnNextRestart is set,
    /// and the hours window is never parsed while the hold-back still applies.
    /// </summary>
    public UpdateSchedulingDecision Evaluate(
        UpdaterSchedulingPolicy policy,
        UpdaterState state,
        System.Version candidateVersion,
        DateTimeOffset nowUtc)
    {
        if (candidateVersion is null)
        {
            return UpdateSchedulingDecision.Defer("scheduler-candidate-missing", "No candidate version to schedule.");
        }

        // A new candidate restarts rollout tracking; the same candidate keeps its first-seen time.
        var candidateText = candidateVersion.ToString();
        // A null first-seen time is reset too, so the .Value read of
        // SchedulerCandidateFirstSeenUtc below cannot fail once this block has run.
        if (!string.Equals(state.SchedulerCandidateVersion, candidateText, StringComparison.Ordinal)
            || state.SchedulerCandidateFirstSeenUtc is null)
        {
            state.SchedulerCandidateVersion = candidateText;
            state.SchedulerCandidateFirstSeenUtc = nowUtc;
        }

        // Zero or negative days skip the hold-back entirely.
        if (policy.UpdateNoSoonerThanDays > 0)
        {
            // A stored release timestamp takes precedence over the first sighting. Example: a
            // release at day 0 noon with 7 days becomes eligible at day 7 noon, so a call at day 6
            // defers.
            var anchor = state.SchedulerCandidateReleaseTimestampUtc ?? state.SchedulerCandidateFirstSeenUtc.Value;
            var eligibleAtUtc = anchor.AddDays(policy.UpdateNoSoonerThanDays);
            if (nowUtc < eligibleAtUtc)
            {
                return UpdateSchedulingDecision.Defer(
                    "scheduler-deferred-no-sooner-than-days",
                    $"Version {candidateText} becomes eligible at {eligibleAtUtc:u} ({policy.UpdateNoSoonerThanDays} day(s) after {anchor:u}).");
            }
        }

        if (policy.UpdateOnNextRestart)
        {
            return UpdateSchedulingDecision.Allow(
                "scheduler-allowed-update-on-next-restart",
                "UpdateOnNextRestart is set; no update-hours window applies.");
        }

        // An empty or whitespace-only window allows the update at any time.
        if (string.IsNullOrWhiteSpace(policy.AllowedUpdateHours))
        {
            return UpdateSchedulingDecision.Allow("scheduler-allowed", "No update-hours window is configured.");
        }

        // A window that cannot be parsed defers the update rather than allowing it, and the
        // parser's error becomes the reason.
        if (!AllowedUpdateHoursParser.TryParse(policy.AllowedUpdateHours, out var windows, out var error))
        {
            return UpdateSchedulingDecision.Defer("scheduler-allowed-update-hours-invalid", error);
        }

        // Only the local time of day is kept, so the date and the day of the week play no part in
        // the window check.
        var localTime = TimeOnly.FromDateTime(nowUtc.ToLocalTime().DateTime);
        if (!AllowedUpdateHoursParser.IsWithinAnyWindow(localTime, windows))
        {
            return UpdateSchedulingDecision.Defer(
                "scheduler-deferred-outside-allowed-hours",
                $"Local time {localTime:HH\\:mm} is outside AllowedUpdateHours '{policy.AllowedUpdateHours}'.");
        }

        return UpdateSchedulingDecision.Allow(
            "scheduler-allowed-within-update-hours",
            $"Local time {localTime:HH\\:mm} is within AllowedUpdateHours '{policy.AllowedUpdateHours}'.");
    }
}
