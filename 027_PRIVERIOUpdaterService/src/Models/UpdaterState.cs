/*
 * Mutable record of the updater's last run: timestamps, the lifecycle phase, any blocking reason,
 * pending artifact details, legacy-uninstall and install outcomes, self-update results, and one
 * outcome object per pipeline phase. Most status, code and reason strings start as "not-run", so
 * an untouched field differs from a real result. Optional values are either nullable or null by
 * default, and the phase outcomes and transition list are created up front. Code that reads them
 * therefore need not null-check them unless they are replaced.
 */
namespace PRIVERIO.Updater.Service.Models;

using System;
using System.Collections.Generic;

public sealed class UpdaterState
{
    /// <summary>
    /// These two are non-nullable and start at default(DateTimeOffset). An unset value can only be
    /// spotted by comparing against that default, unlike the nullable timestamps below.
    /// </summary>
    public DateTimeOffset LastCheckUtc { get; set; }
    public DateTimeOffset LastAttemptUtc { get; set; }
    public string LastReason { get; set; } = "scheduled";
    public string LastResult { get; set; } = "none";
    public string LifecyclePhase { get; set; } = "idle";
    public string LifecycleCode { get; set; } = "not-run";
    public string LifecycleReason { get; set; } = "not-run";
    /// <summary>
    /// The three blocking fields start null, and null means nothing is currently blocking.
    /// </summary>
    public string BlockingPhase { get; set; }
    public string BlockingReasonCode { get; set; }
    public string BlockingReason { get; set; }
    public string ActivePayloadHash { get; set; }
    /// <summary>
    /// The pending fields start null and describe an artifact picked for install but not yet
    /// applied.
    /// </summary>
    public string PendingVersion { get; set; }
    public string PendingDownloadUrl { get; set; }
    public string PendingArtifactPath { get; set; }
    public string PendingArtifactHash { get; set; }
    public string PendingArtifactCode { get; set; }
    public string PendingArtifactReason { get; set; }
    public string LastPolledVersion { get; set; }
    public string PolicySource { get; set; } = "none";
    public string RollbackMarker { get; set; }
    public bool LegacyRootUninstallCompleted { get; set; }
    /// <summary>
    /// Null until a legacy uninstall attempt has been recorded; the completion flag starts false.
    /// </summary>
    public DateTimeOffset? LegacyRootUninstallLastAttemptUtc { get; set; }
    public string LegacyRootUninstallLastStatus { get; set; } = "not-run";
    public string LegacyRootUninstallLastCode { get; set; } = "not-run";
    public string LegacyRootUninstallLastReason { get; set; } = "not-run";
    public string MachineLicenseKeySnapshot { get; set; }
    /// <summary>
    /// The nullable scheduler timestamps stay null until a candidate version or a side-by-side
    /// install is first seen.
    /// </summary>
    public DateTimeOffset? SxSFirstDetectedUtc { get; set; }
    public string SchedulerCandidateVersion { get; set; }
    public DateTimeOffset? SchedulerCandidateFirstSeenUtc { get; set; }
    public DateTimeOffset? SchedulerCandidateReleaseTimestampUtc { get; set; }
    public DateTimeOffset? LastInstallAttemptUtc { get; set; }
    public int? LastInstallExitCode { get; set; }
    public string LastInstallStatus { get; set; } = "not-run";
    public string LastInstallCode { get; set; } = "not-run";
    public string LastInstallReason { get; set; } = "not-run";
    public string LastInstallLogPath { get; set; }
    public string LastOrchestrationPath { get; set; } = "none";
    /// <summary>
    /// Each phase outcome is created with "not-run" in all three fields, so reading Status, Code or
    /// Reason is safe before that phase runs.
    /// </summary>
    public UpdaterPhaseOutcome MigrationGate { get; set; } = new();
    public UpdaterPhaseOutcome PriverioActivityGate { get; set; } = new();
    public UpdaterPhaseOutcome PolicyResolution { get; set; } = new();
    public UpdaterPhaseOutcome VersionPolling { get; set; } = new();
    public UpdaterPhaseOutcome DownloadResolution { get; set; } = new();
    public UpdaterPhaseOutcome Scheduling { get; set; } = new();
    public UpdaterPhaseOutcome Staging { get; set; } = new();
    public UpdaterPhaseOutcome Install { get; set; } = new();
    public UpdaterPhaseOutcome SelfUpdateDecision { get; set; } = new();
    public UpdaterPhaseOutcome SelfUpdateExecution { get; set; } = new();
    public string LastSelfUpdateDecisionStatus { get; set; } = "not-run";
    public string LastSelfUpdateDecisionCode { get; set; } = "not-run";
    public string LastSelfUpdateDecisionReason { get; set; } = "not-run";
    public string LastSelfUpdateStatus { get; set; } = "not-run";
    public string LastSelfUpdateCode { get; set; } = "not-run";
    public string LastSelfUpdateReason { get; set; } = "not-run";
    public DateTimeOffset? LastSelfUpdateAttemptUtc { get; set; }
    public string LastSelfUpdateBootstrapPath { get; set; }
    public string LastSelfUpdatePayloadPath { get; set; }
    public int? LastSelfUpdateBootstrapProcessId { get; set; }
    /// <summary>
    /// Starts as an empty list and grows as phase transitions are appended.
    /// </summary>
    public List<UpdaterPhaseTransition> PhaseTransitions { get; set; } = new();
    /// <summary>
    /// These start as empty strings rather than null, so string methods can be called on them
    /// without a null check.
    /// </summary>
    public string ActiveVersion { get; set; } = string.Empty;
    public string ActiveProductCode { get; set; } = string.Empty;
    public string SelectedChannel { get; set; } = string.Empty;
}

/// <summary>
/// Status, code and reason of one phase, each "not-run" until set.
/// </summary>
public sealed class UpdaterPhaseOutcome
{
    public string Status { get; set; } = "not-run";
    public string Code { get; set; } = "not-run";
    public string Reason { get; set; } = "not-run";
}

/// <summary>
/// One recorded phase change; every field starts as an empty string.
/// </summary>
public sealed class UpdaterPhaseTransition
{
    public string Phase { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string Reason { get; set; } = string.Empty;
}
