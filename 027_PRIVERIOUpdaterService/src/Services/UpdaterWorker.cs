/*
 * Runs the updater as a hosted background loop that starts the command server once, then
 * repeatedly runs a health tick and waits for the interval that tick returns. Each tick reads the
 * installed and active versions from the registry and loads the persisted UpdaterState. It then
 * walks a fixed chain: legacy migration, SxS overwatch, policy resolution, activity check, version
 * poll, download URL, version compare, scheduling, staging, and finally self-update or MSI
 * install/downgrade. Each step records a per-phase outcome and appends to an ordered transition
 * list on the state, and every gate up to scheduling that stops the tick also sets a blocking
 * reason, clears the pending fields, writes the state and returns early. The state is the only
 * data carried across ticks, and its lifecycle part is reset at the start of each tick; gates
 * before policy resolution use the configured interval, while most later exits use the policy's
 * interval.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;
using PRIVERIO.Updater.Service.Security;

using WELTERIA.PRIVERIO.Logger;

using Microsoft.Extensions.Hosting;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Background service responsible for periodically polling PRIVERIO update sources.
/// </summary>
public sealed class UpdaterWorker : BackgroundService
{
  /// <summary>
  /// Service logger.
  /// </summary>
  private readonly ILog _log;

  /// <summary>
  /// Effective runtime options.
  /// </summary>
  private readonly UpdaterOptions _options;

  /// <summary>
  /// Service that queries installed PRIVERIO registry state.
  /// </summary>
  private readonly IRegistryVersionStore _registryVersionStore;

  /// <summary>
  /// Persistent updater state store.
  /// </summary>
  private readonly IStateStore _stateStore;

  /// <summary>
  /// Command server kept alive alongside the update ticks.
  /// </summary>
  private readonly ICommandServer _commandServer;

  /// <summary>
  /// Safety gate that checks whether PRIVERIO processes/files indicate active usage.
  /// </summary>
  private readonly IPriverioActivitySafetyGate _priverioActivitySafetyGate;

  /// <summary>
  /// One-time migration coordinator for retiring legacy root-installed PRIVERIO instances.
  /// </summary>
  private readonly ILegacyRootUninstallMigration _legacyRootUninstallMigration;

  /// <summary>
  /// Update source resolver used for policy-first source resolution with legacy fallback.
  /// </summary>
  private readonly IUpdateSourceResolver _updateSourceResolver;

  /// <summary>
  /// Version poller for resolving the available version from the active channel source.
  /// </summary>
  private readonly IChannelVersionPoller _channelVersionPoller;

  /// <summary>
  /// Resolver for the channel MSI download URL.
  /// </summary>
  private readonly IDownloadSourceResolver _downloadSourceResolver;

  /// <summary>
  /// Scheduling evaluator that gates update attempts using policy and rollout state.
  /// </summary>
  private readonly IUpdateSchedulingEvaluator _updateSchedulingEvaluator;

  /// <summary>
  /// Service responsible for staging downloaded artifacts toward install execution.
  /// </summary>
  private readonly IArtifactStagingService _artifactStagingService;

  /// <summary>
  /// Evaluator that decides if a staged artifact requires self-update handling.
  /// </summary>
  private readonly ISelfUpdatePlanEvaluator _selfUpdatePlanEvaluator;

  /// <summary>
  /// Orchestrator that executes self-update bootstrap handoff.
  /// </summary>
  private readonly ISelfUpdateOrchestrator _selfUpdateOrchestrator;

  /// <summary>
  /// SxS Overwatch orchestrator that runs the independent uninstall pipeline per tick.
  /// </summary>
  private readonly ISxSOverwatchOrchestrator _sxsOverwatchOrchestrator;

  /// <summary>
  /// Orchestrator that decides and drives downgrade handling when the candidate is older than active.
  /// </summary>
  private readonly IDowngradeOrchestrator _downgradeOrchestrator;

  /// <summary>
  /// Initializes the worker.
  /// </summary>
  /// <param name="log">Logger.</param>
  /// <param name="options">Effective runtime options.</param>
  /// <param name="registryVersionStore">Registry version source.</param>
  /// <param name="stateStore">Updater state store.</param>
  /// <param name="commandServer">Named-pipe command server.</param>
  /// <param name="priverioActivitySafetyGate">PRIVERIO activity safety gate.</param>
  /// <param name="legacyRootUninstallMigration">One-time legacy root-installed migration coordinator.</param>
  /// <param name="updateSourceResolver">Policy-first update source resolver.</param>
  /// <param name="channelVersionPoller">Resolver for the channel version poll endpoint.</param>
  /// <param name="downloadSourceResolver">Resolver for the channel MSI download URL.</param>
  /// <param name="updateSchedulingEvaluator">Policy and rollout update-window evaluator.</param>
  /// <param name="artifactStagingService">Secure artifact staging service.</param>
  /// <param name="selfUpdatePlanEvaluator">Self-update applicability evaluator.</param>
  /// <param name="selfUpdateOrchestrator">Self-update handoff orchestrator.</param>
  /// <param name="sxsOverwatchOrchestrator">SxS Overwatch orchestrator.</param>
  /// <param name="downgradeOrchestrator">Downgrade orchestrator.</param>
  public UpdaterWorker(
    ILog log,
    UpdaterOptions options,
    IRegistryVersionStore registryVersionStore,
    IStateStore stateStore,
    ICommandServer commandServer,
    IPriverioActivitySafetyGate priverioActivitySafetyGate,
    ILegacyRootUninstallMigration legacyRootUninstallMigration,
    IUpdateSourceResolver updateSourceResolver,
    IChannelVersionPoller channelVersionPoller,
    IDownloadSourceResolver downloadSourceResolver,
    IUpdateSchedulingEvaluator updateSchedulingEvaluator,
    IArtifactStagingService artifactStagingService,
    ISelfUpdatePlanEvaluator selfUpdatePlanEvaluator,
    ISelfUpdateOrchestrator selfUpdateOrchestrator,
    ISxSOverwatchOrchestrator sxsOverwatchOrchestrator,
    IDowngradeOrchestrator downgradeOrchestrator)
  {
    // Only assigns fields; all work, including starting the command server, waits until
    // ExecuteAsync runs.
    _log = log;
    _options = options;
    _registryVersionStore = registryVersionStore;
    _stateStore = stateStore;
    _commandServer = commandServer;
    _priverioActivitySafetyGate = priverioActivitySafetyGate;
    _legacyRootUninstallMigration = legacyRootUninstallMigration;
    _updateSourceResolver = updateSourceResolver;
    _channelVersionPoller = channelVersionPoller;
    _downloadSourceResolver = downloadSourceResolver;
    _updateSchedulingEvaluator = updateSchedulingEvaluator;
    _artifactStagingService = artifactStagingService;
    _selfUpdatePlanEvaluator = selfUpdatePlanEvaluator;
    _selfUpdateOrchestrator = selfUpdateOrchestrator;
    _sxsOverwatchOrchestrator = sxsOverwatchOrchestrator;
    _downgradeOrchestrator = downgradeOrchestrator;
  }

  /// <inheritdoc />
  protected override async Task ExecuteAsync(CancellationToken stoppingToken)
  {
    this._log.WriteInfo("Updater service started.");

    // Keep the IPC endpoint alive independently from install/update ticks.
    Task commandServerTask = this._commandServer.StartAsync(stoppingToken);

    // Every loop pass overwrites this before the wait, either with the tick's result or, after a
    // failure, with the configured interval.
    TimeSpan delay = this._options.PollInterval;

    // Checked once per pass; a stop request during the wait ends the loop through Task.Delay's
    // cancellation rather than through this condition.
    while (!stoppingToken.IsCancellationRequested)
    {
      try
      {
        // The tick decides its own wait: gates before policy resolution return the configured
        // PollInterval, while most later outcomes return the policy's PollInterval.
        delay = await this.RunHealthTickAsync(stoppingToken).ConfigureAwait(false);
      }
      catch (Exception ex)
      {
        // Any exception from a tick lands here, whether it comes from a collaborator or from
        // hashing a file; only the message is logged, and state changes made after the tick's last
        // write are not persisted.
        this._log.WriteError($"Updater tick failed: {ex.Message}");
        delay = this._options.PollInterval;
      }

      // Because the stopping token is passed, a stop request cancels this wait with an exception
      // instead of sleeping out the full interval.
      await Task.Delay(delay, stoppingToken);
    }

    // Reached only when the loop condition sees cancellation; it awaits the command server task
    // started before the loop, so its completion or failure is observed.
    await commandServerTask.ConfigureAwait(false);
    this._log.WriteInfo("Updater service stopped.");
  }

  /// <summary>
  /// Performs one health tick and returns delay before the next one.
  /// </summary>
  /// <param name="stoppingToken">Cancellation token.</param>
  /// <returns>Delay before next tick.</returns>
  private async Task<TimeSpan> RunHealthTickAsync(CancellationToken stoppingToken)
  {
    // Registry snapshot for this tick: installedVersions feeds only the log count and the
    // migration step, while activeVersion and activeProductCode drive the version comparison and
    // the install.
    IReadOnlyList<System.Version> installedVersions = this._registryVersionStore.GetInstalledVersions();
    string? activeVersion = this._registryVersionStore.GetActiveVersion();
    string? activeProductCode = this._registryVersionStore.GetActiveProductCode();

    this._log.WriteInfo(string.Concat(
      "Updater tick. Installed versions: ", installedVersions.Count.ToString(),
      ", active version: ", activeVersion ?? "<none>",
      "."));

    // Read existing state first so SxS Overwatch can update tracked versions before the new state is written.
    UpdaterState state = this._stateStore.Read();

    // Always keep service state fresh.
    state.LastCheckUtc = DateTimeOffset.UtcNow;
    state.LastAttemptUtc = DateTimeOffset.UtcNow;
    // Placeholders for this tick; each later exit path overwrites LastResult and LastReason with
    // its own outcome.
    state.LastReason = "scheduled";
    state.LastResult = "noop";
    // Null registry values are stored as empty strings rather than null.
    state.ActiveVersion = activeVersion ?? string.Empty;
    state.ActiveProductCode = activeProductCode ?? string.Empty;
    // Cleared here and filled in only once policy resolution succeeds, so a failed resolution
    // leaves no stale channel from an earlier tick.
    state.SelectedChannel = string.Empty;
    // Must run before the first RecordTransition, because the reset replaces PhaseTransitions with
    // a new list and would discard any transition recorded earlier.
    ResetLifecycleState(state);
    // Adds the first entry to the fresh transition list and sets the lifecycle fields to the same
    // values the reset just assigned.
    RecordTransition(state, "tick-start", "started", "scheduled", "Scheduled updater health tick.");

    // Self-heal: if ActivePayloadHash is missing but the active WPF binary exists on disk, compute it now.
    // This covers state recovery (file deleted/reset) without requiring version change.
    if (string.IsNullOrEmpty(state.ActivePayloadHash) &&
        !string.IsNullOrEmpty(activeVersion) &&
        System.Version.TryParse(activeVersion, out System.Version? activeVersionParsed))
    {
      // Only reached when no hash is stored and the active version exists and parses, e.g.
      // '3.1.0'; an unparsable value such as '3' skips self-healing silently.
      string wpfPath = this._registryVersionStore.GetVersionWpfPath(activeVersionParsed);
      if (!string.IsNullOrEmpty(wpfPath) && File.Exists(wpfPath))
      {
        // If the file vanishes or cannot be read between the Exists check and hashing, the
        // exception ends the tick before any state is written.
        state.ActivePayloadHash = ComputeSha256(wpfPath);
        this._log.WriteInfo("Self-healed ActivePayloadHash for version " + activeVersion + ".");
      }
    }

    // Runs on every tick with the current state and installed versions; its status, code and
    // reason are copied into state whether or not it blocks.
    LegacyRootUninstallMigrationResult migrationResult = this._legacyRootUninstallMigration.Execute(state, installedVersions);
    state.LegacyRootUninstallLastAttemptUtc = DateTimeOffset.UtcNow;
    state.LegacyRootUninstallLastStatus = migrationResult.Status.ToString();
    state.LegacyRootUninstallLastCode = migrationResult.Code;
    state.LegacyRootUninstallLastReason = migrationResult.Reason;
    SetPhaseOutcome(
      state.MigrationGate,
      migrationResult.ShouldBlockTick ? "blocked" : "passed",
      migrationResult.Code,
      migrationResult.Reason);
    RecordTransition(
      state,
      "legacy-root-uninstall-migration",
      migrationResult.ShouldBlockTick ? "blocked" : "passed",
      migrationResult.Code,
      migrationResult.Reason);

    // A blocking migration ends the tick before SxS overwatch or any update work, and waits the
    // configured interval since no policy has been resolved yet.
    if (migrationResult.ShouldBlockTick)
    {
      ClearPendingUpdate(state);
      state.LastResult = "legacy-root-uninstall-blocked";
      // Code and reason are joined with a colon and space, e.g. code 'C' and reason 'R' give 'C:
      // R'.
      state.LastReason = migrationResult.Code + ": " + migrationResult.Reason;
      SetBlockingReason(state, "legacy-root-uninstall-migration", migrationResult.Code, migrationResult.Reason);
      this._stateStore.Write(state);
      return this._options.PollInterval;
    }

    // --- SxS Overwatch pipeline ---
    // Runs after the migration gate and before all update logic so no update/install/download is attempted
    // against an old instance.
    SxSOverwatchResult sxsOverwatchResult = this._sxsOverwatchOrchestrator.RunOverwatchTick(state);
    // Written immediately, before the block check, so whatever the overview step changed in state
    // is saved even if the tick stops here.
    this._stateStore.Write(state);

    if (sxsOverwatchResult.BlockTick)
    {
      // Example: statuses for 1.2.0 and 1.3.0 produce a summary like '1.2.0=<status>,
      // 1.3.0=<status>' for the log line.
      string sxsSummary = string.Join(", ", sxsOverwatchResult.VersionStatuses.Select((v) => v.Version + "=" + v.Status));
      this._log.WriteInfo($"[SxS Overwatch] Tick blocked after overwatch action ({sxsOverwatchResult.Code}): {sxsSummary}.");
      // The blocked transition and blocking reason are added after the earlier write, so the
      // second write below is the one that persists them.
      RecordTransition(state, "sxs-overwatch", "blocked", sxsOverwatchResult.Code, sxsOverwatchResult.Reason);
      SetBlockingReason(state, "sxs-overwatch", sxsOverwatchResult.Code, sxsOverwatchResult.Reason);
      ClearPendingUpdate(state);
      state.LastResult = "sxs-overwatch-blocked";
      // Only the code is stored here, without a source-path prefix, since no policy has been
      // resolved yet.
      state.LastReason = sxsOverwatchResult.Code;
      this._stateStore.Write(state);
      return this._options.PollInterval;
    }

    RecordTransition(state, "sxs-overwatch", "passed", sxsOverwatchResult.Code, sxsOverwatchResult.Reason);

    // The source path is recorded even on failure, so the persisted state shows where resolution
    // looked.
    UpdateSourceResolutionResult sourceResolution = await this._updateSourceResolver.ResolveAsync(stoppingToken).ConfigureAwait(false);
    state.PolicySource = sourceResolution.SourcePath;

    // A successful result without a policy is treated as a failure; LastPolledVersion is cleared
    // because no poll happened this tick.
    if (!sourceResolution.Success || sourceResolution.Policy == null)
    {
      SetPhaseOutcome(state.PolicyResolution, "failed", sourceResolution.Code, sourceResolution.Reason);
      RecordTransition(state, "policy-resolution", "failed", sourceResolution.Code, sourceResolution.Reason);
      SetBlockingReason(state, "policy-resolution", sourceResolution.Code, sourceResolution.Reason);
      state.SelectedChannel = string.Empty;
      state.LastPolledVersion = null;
      ClearPendingUpdate(state);
      state.LastResult = "source-resolution-failed";
      state.LastReason = sourceResolution.Code + ": " + sourceResolution.Reason;
      this._stateStore.Write(state);
      return this._options.PollInterval;
    }

    EffectiveUpdaterPolicy effectivePolicy = sourceResolution.Policy;
    ChannelUpdateSource source = effectivePolicy.UpdateSource;
    // Prefix for most later LastReason values: a source path 'S' and a staging code 'C' give
    // 'S:C'.
    string sourcePathReasonPrefix = sourceResolution.SourcePath + ":";

    state.SelectedChannel = source.Channel.ToString();
    SetPhaseOutcome(state.PolicyResolution, "resolved", sourceResolution.Code, sourceResolution.Reason);
    RecordTransition(state, "policy-resolution", "resolved", sourceResolution.Code, sourceResolution.Reason);

    // The activity gate applies only when the resolved scheduling policy demands no open handles;
    // otherwise it is recorded as skipped and the tick continues.
    if (effectivePolicy.SchedulingPolicy.OnlyAllowedWhenNoHandlesPresent)
    {
      // Called with a null argument; if PRIVERIO is reported active, the tick stops before any
      // polling or download.
      PriverioActivityCheckResult activityCheck = this._priverioActivitySafetyGate.CheckActivity(null);
      if (activityCheck.IsActive)
      {
        SetPhaseOutcome(state.PriverioActivityGate, "blocked", activityCheck.ReasonCode, activityCheck.Reason);
        RecordTransition(state, "priverio-activity-gate", "blocked", activityCheck.ReasonCode, activityCheck.Reason);
        SetBlockingReason(state, "priverio-activity-gate", activityCheck.ReasonCode, activityCheck.Reason);
        ClearPendingUpdate(state);
        state.LastResult = "update-blocked-priverio-active";
        state.LastReason = activityCheck.ReasonCode;
        this._log.WriteInfo(activityCheck.Reason);
        this._stateStore.Write(state);
        // Unlike the other exits after policy resolution, this one waits the configured option
        // interval rather than the policy's interval.
        return this._options.PollInterval;
      }

      SetPhaseOutcome(state.PriverioActivityGate, "passed", activityCheck.ReasonCode, activityCheck.Reason);
      RecordTransition(state, "priverio-activity-gate", "passed", activityCheck.ReasonCode, activityCheck.Reason);
    }
    else
    {
      SetPhaseOutcome(state.PriverioActivityGate, "skipped", "priverio-activity-gate-disabled", "OnlyAllowedWhenNoHandlesPresent is false.");
      RecordTransition(state, "priverio-activity-gate", "skipped", "priverio-activity-gate-disabled", "OnlyAllowedWhenNoHandlesPresent is false.");
    }

    VersionPollResult pollResult;

    // In SpecificVersion mode no network poll happens; the candidate comes straight from the
    // policy and is wrapped in a successful poll result.
    if (source.UpdateToMode == UpdateTargetMode.SpecificVersion)
    {
      // Version.TryParse rejects null, text like 'latest' and single-part values like '7', so each
      // of these blocks the tick with the specific-version error.
      if (!System.Version.TryParse(source.SpecificVersion, out System.Version? specificVersion) || specificVersion == null)
      {
        SetPhaseOutcome(state.VersionPolling, "failed", "version-poll-specific-version-invalid", "Specific version mode is enabled but SpecificVersion is invalid.");
        RecordTransition(state, "version-poll", "failed", "version-poll-specific-version-invalid", "Specific version mode is enabled but SpecificVersion is invalid.");
        SetBlockingReason(state, "version-poll", "version-poll-specific-version-invalid", "Specific version mode is enabled but SpecificVersion is invalid.");
        ClearPendingUpdate(state);
        state.LastResult = "version-poll-failed";
        state.LastReason = sourcePathReasonPrefix + "Specific version mode is enabled but SpecificVersion is invalid.";
        this._stateStore.Write(state);
        return effectivePolicy.PollInterval;
      }

      pollResult = VersionPollResult.Ok(specificVersion, source.SpecificVersion);
      SetPhaseOutcome(state.VersionPolling, "succeeded", "version-poll-skipped-specific-version", $"Specific version '{specificVersion}' supplied by policy.");
      RecordTransition(state, "version-poll", "succeeded", "version-poll-skipped-specific-version", $"Specific version '{specificVersion}' supplied by policy.");
    }
    else
    {
      // Builds the version endpoint URL from the channel source; an invalid URL stops the tick
      // before any request is sent.
      if (!this._downloadSourceResolver.TryResolveVersionUrl(source, out string versionUrl, out string versionReason))
      {
        SetPhaseOutcome(state.VersionPolling, "failed", "version-url-invalid", versionReason);
        RecordTransition(state, "version-poll", "failed", "version-url-invalid", versionReason);
        SetBlockingReason(state, "version-poll", "version-url-invalid", versionReason);
        ClearPendingUpdate(state);
        state.LastResult = "version-poll-failed";
        state.LastReason = sourcePathReasonPrefix + versionReason;
        this._stateStore.Write(state);
        return effectivePolicy.PollInterval;
      }

      pollResult = await this._channelVersionPoller.PollAsync(versionUrl, stoppingToken).ConfigureAwait(false);

      // A successful poll that still carries no version counts as failed; the raw response text is
      // kept in LastPolledVersion for diagnosis.
      if (!pollResult.Success || pollResult.Version == null)
      {
        SetPhaseOutcome(state.VersionPolling, "failed", "version-poll-failed", pollResult.Message);
        RecordTransition(state, "version-poll", "failed", "version-poll-failed", pollResult.Message);
        SetBlockingReason(state, "version-poll", "version-poll-failed", pollResult.Message);
        state.LastPolledVersion = pollResult.RawValue;
        ClearPendingUpdate(state);
        state.LastResult = "version-poll-failed";
        state.LastReason = sourcePathReasonPrefix + pollResult.Message;
        this._stateStore.Write(state);
        return effectivePolicy.PollInterval;
      }

      SetPhaseOutcome(state.VersionPolling, "succeeded", "version-poll-succeeded", $"Version poll returned candidate '{pollResult.Version}'.");
      RecordTransition(state, "version-poll", "succeeded", "version-poll-succeeded", $"Version poll returned candidate '{pollResult.Version}'.");
    }

    // The remote branch already rejects a null version; if this guard ever throws, ExecuteAsync
    // logs it, and only the state written after SxS overwatch remains persisted.
    if (pollResult.Version == null)
    {
      throw new InvalidOperationException("Version poll succeeded without a candidate version.");
    }

    System.Version candidateVersion = pollResult.Version;
    // Normalized text: a policy value '1.02' parses to 1.2 and is stored as '1.2'.
    string candidateVersionText = candidateVersion.ToString();

    // The MSI download URI is resolved separately from the version URL; a failure here still
    // records the candidate as LastPolledVersion.
    if (!this._downloadSourceResolver.TryResolve(source, out Uri? downloadUri, out string downloadSourceReason))
    {
      SetPhaseOutcome(state.DownloadResolution, "failed", "download-url-invalid", downloadSourceReason);
      RecordTransition(state, "download-resolution", "failed", "download-url-invalid", downloadSourceReason);
      SetBlockingReason(state, "download-resolution", "download-url-invalid", downloadSourceReason);
      state.LastPolledVersion = candidateVersionText;
      ClearPendingUpdate(state);
      state.LastResult = "download-url-invalid";
      state.LastReason = sourcePathReasonPrefix + downloadSourceReason;
      this._stateStore.Write(state);
      return effectivePolicy.PollInterval;
    }

    SetPhaseOutcome(state.DownloadResolution, "resolved", "download-url-resolved", "MSI URL resolved to a valid HTTPS URI.");
    RecordTransition(state, "download-resolution", "resolved", "download-url-resolved", "MSI URL resolved to a valid HTTPS URI.");

    // LastPolledVersion survives every later path, but the release timestamp survives only if an
    // install is required, because the no-install branch clears it again.
    state.LastPolledVersion = candidateVersionText;
    state.SchedulerCandidateReleaseTimestampUtc = source.ReleaseTimestampUtc;

    // Evaluate install/upgrade/downgrade decision based on active vs candidate version.
    DowngradeDecision downgradeDecision = this._downgradeOrchestrator.Decide(activeVersion, candidateVersion);

    // RequiresInstall covers both upgrade and downgrade; when it is false, the else branch records
    // the comparison as not-required.
    if (downgradeDecision.RequiresInstall)
    {
      RecordTransition(state, "version-compare", "required", downgradeDecision.Code, downgradeDecision.Reason);
      // Evaluate scheduling/rollout eligibility before downloading or staging.
      UpdateSchedulingDecision schedulingDecision = this._updateSchedulingEvaluator.Evaluate(
        effectivePolicy.SchedulingPolicy,
        state,
        candidateVersion,
        DateTimeOffset.UtcNow);

      // The evaluator receives the live state, so anything it records there is saved by this
      // branch's write; a deferral stops before any download or staging.
      if (!schedulingDecision.IsAllowed)
      {
        SetPhaseOutcome(state.Scheduling, "deferred", schedulingDecision.Code, schedulingDecision.Reason);
        RecordTransition(state, "scheduling", "deferred", schedulingDecision.Code, schedulingDecision.Reason);
        SetBlockingReason(state, "scheduling", schedulingDecision.Code, schedulingDecision.Reason);
        ClearPendingUpdate(state);
        state.LastResult = "update-deferred-scheduler";
        state.LastReason = sourcePathReasonPrefix + schedulingDecision.Code;
        this._log.WriteInfo($"Update {candidateVersion} deferred: {schedulingDecision.Code} ({schedulingDecision.Reason})");
        this._stateStore.Write(state);
        return effectivePolicy.PollInterval;
      }

      SetPhaseOutcome(state.Scheduling, "allowed", schedulingDecision.Code, schedulingDecision.Reason);
      RecordTransition(state, "scheduling", "allowed", schedulingDecision.Code, schedulingDecision.Reason);

      // Stages the candidate from the resolved URI, passing the policy's MsiSha256 value along
      // with it.
      ArtifactStagingResult staging = await this._artifactStagingService
        .StageAsync(candidateVersion, downloadUri, source.MsiSha256, stoppingToken)
        .ConfigureAwait(false);

      // A reported success with a blank artifact path is still a failure. Failure does not return
      // early; control falls to the common clear and write at the end, which uses the policy
      // interval.
      if (!staging.Success || string.IsNullOrWhiteSpace(staging.ArtifactPath))
      {
        SetPhaseOutcome(state.Staging, "failed", staging.Code, staging.Reason);
        RecordTransition(state, "artifact-staging", "failed", staging.Code, staging.Reason);
        SetBlockingReason(state, "artifact-staging", staging.Code, staging.Reason);
        ClearPendingUpdate(state);
        state.LastResult = "artifact-stage-failed";
        state.LastReason = sourcePathReasonPrefix + staging.Code;
        this._log.WriteError($"Artifact staging for {candidateVersion} failed: {staging.Code} ({staging.Reason})");
      }
      else
      {
        SetPhaseOutcome(state.Staging, "succeeded", staging.Code, staging.Reason);
        RecordTransition(state, "artifact-staging", "succeeded", staging.Code, staging.Reason);

        // The pending fields describe the staged artifact while the self-update or install step
        // runs in this tick; they are cleared again at the end of this branch.
        state.PendingVersion = candidateVersionText;
        state.PendingDownloadUrl = downloadUri.ToString();
        state.PendingArtifactPath = staging.ArtifactPath;
        state.PendingArtifactHash = staging.ArtifactSha256;
        state.PendingArtifactCode = staging.Code;
        state.PendingArtifactReason = staging.Reason;
        state.LastResult = "update-staged";
        state.LastReason = sourcePathReasonPrefix + staging.Code;

        // Only the staging result decides whether the artifact is a self-update payload; the
        // bootstrap and payload paths are stored as null when no plan is returned.
        SelfUpdatePlanResult selfUpdateDecision = this._selfUpdatePlanEvaluator.Evaluate(staging);
        state.LastSelfUpdateDecisionStatus = selfUpdateDecision.Status.ToString();
        state.LastSelfUpdateDecisionCode = selfUpdateDecision.Code;
        state.LastSelfUpdateDecisionReason = selfUpdateDecision.Reason;
        state.LastSelfUpdateBootstrapPath = selfUpdateDecision.Plan?.BootstrapExecutablePath;
        state.LastSelfUpdatePayloadPath = selfUpdateDecision.Plan?.StagedPayloadPath;

        // Applicable and Blocked map directly; every other status value is recorded as
        // 'not-applicable'.
        string selfUpdateDecisionOutcome = selfUpdateDecision.Status switch
        {
          SelfUpdatePlanStatus.Applicable => "applicable",
          SelfUpdatePlanStatus.Blocked => "blocked",
          _ => "not-applicable"
        };
        SetPhaseOutcome(state.SelfUpdateDecision, selfUpdateDecisionOutcome, selfUpdateDecision.Code, selfUpdateDecision.Reason);
        RecordTransition(state, "self-update-decision", selfUpdateDecisionOutcome, selfUpdateDecision.Code, selfUpdateDecision.Reason);

        // A blocked self-update stops here without running the install orchestration and is
        // recorded as a failed execution attempt.
        if (selfUpdateDecision.Status == SelfUpdatePlanStatus.Blocked)
        {
          state.LastOrchestrationPath = "self-update";
          SetBlockingReason(state, "self-update-decision", selfUpdateDecision.Code, selfUpdateDecision.Reason);
          SetPhaseOutcome(state.SelfUpdateExecution, "failed", selfUpdateDecision.Code, selfUpdateDecision.Reason);
          RecordTransition(state, "self-update-execution", "failed", selfUpdateDecision.Code, selfUpdateDecision.Reason);
          state.LastSelfUpdateStatus = "Blocked";
          state.LastSelfUpdateCode = selfUpdateDecision.Code;
          state.LastSelfUpdateReason = selfUpdateDecision.Reason;
          state.LastSelfUpdateBootstrapProcessId = null;
          state.LastResult = "self-update-blocked";
          state.LastReason = sourcePathReasonPrefix + selfUpdateDecision.Code;
          this._log.WriteError($"Self-update decision blocked for {candidateVersion}: {selfUpdateDecision.Code} ({selfUpdateDecision.Reason})");
        }
        else if (selfUpdateDecision.IsApplicable && selfUpdateDecision.Plan != null)
        {
          // Needs both IsApplicable and a plan; a decision lacking either, and not Blocked, falls
          // through to the MSI install branch below.
          state.LastOrchestrationPath = "self-update";
          SelfUpdateExecutionResult executionResult = await this._selfUpdateOrchestrator
            .ExecuteAsync(selfUpdateDecision.Plan, stoppingToken)
            .ConfigureAwait(false);
          // The self-update fields are copied from the execution result whatever its status;
          // LastResult is left for the switch below.
          state.LastSelfUpdateAttemptUtc = DateTimeOffset.UtcNow;
          state.LastSelfUpdateStatus = executionResult.Status.ToString();
          state.LastSelfUpdateCode = executionResult.Code;
          state.LastSelfUpdateReason = executionResult.Reason;
          state.LastSelfUpdateBootstrapProcessId = executionResult.BootstrapProcessId;
          state.LastReason = sourcePathReasonPrefix + executionResult.Code;

          // HandoffStarted and Skipped get their own labels; every other status becomes 'failed'.
          string selfUpdateExecutionOutcome = executionResult.Status switch
          {
            SelfUpdateExecutionStatus.HandoffStarted => "handoff-started",
            SelfUpdateExecutionStatus.Skipped => "skipped",
            _ => "failed"
          };
          SetPhaseOutcome(state.SelfUpdateExecution, selfUpdateExecutionOutcome, executionResult.Code, executionResult.Reason);
          RecordTransition(state, "self-update-execution", selfUpdateExecutionOutcome, executionResult.Code, executionResult.Reason);

          // Only a started handoff leaves no blocking reason; skipped and failed handoffs both
          // record one under self-update-execution.
          switch (executionResult.Status)
          {
            case SelfUpdateExecutionStatus.HandoffStarted:
              state.LastResult = "self-update-handoff-started";
              this._log.WriteInfo($"Self-update handoff started for {candidateVersion}: {executionResult.Code} ({executionResult.Reason})");
              break;
            case SelfUpdateExecutionStatus.Skipped:
              SetBlockingReason(state, "self-update-execution", executionResult.Code, executionResult.Reason);
              state.LastResult = "self-update-skipped";
              this._log.WriteInfo($"Self-update handoff skipped for {candidateVersion}: {executionResult.Code} ({executionResult.Reason})");
              break;
            default:
              SetBlockingReason(state, "self-update-execution", executionResult.Code, executionResult.Reason);
              state.LastResult = "self-update-handoff-failed";
              this._log.WriteError($"Self-update handoff failed for {candidateVersion}: {executionResult.Code} ({executionResult.Reason})");
              break;
          }
        }
        else
        {
          // Staged artifact is not a self-update payload: proceed with install orchestration (MSI install or downgrade chain).
          SetPhaseOutcome(state.SelfUpdateExecution, "not-applicable", "self-update-not-applicable", "Staged artifact should follow application MSI install orchestration.");
          RecordTransition(state, "self-update-execution", "not-applicable", "self-update-not-applicable", "Staged artifact should follow application MSI install orchestration.");
          // The self-update fields are set to NotApplicable here, so no values from an earlier
          // tick remain.
          state.LastSelfUpdateStatus = "NotApplicable";
          state.LastSelfUpdateCode = "self-update-not-applicable";
          state.LastSelfUpdateReason = "Staged artifact should follow application MSI install orchestration.";
          state.LastSelfUpdateBootstrapProcessId = null;

          // The downgrade orchestrator runs both cases: a plain install of the staged MSI, or the
          // downgrade path, whose statuses below separate uninstall and install failures.
          state.LastOrchestrationPath = downgradeDecision.RequiresDowngrade ? "downgrade" : "install";
          DowngradeOrchestrationResult orchestrationResult = await this._downgradeOrchestrator
            .ExecuteAsync(downgradeDecision, activeProductCode, staging.ArtifactPath, stoppingToken)
            .ConfigureAwait(false);

          // Install fields always come from InstallResult, even on the downgrade path, while
          // LastReason uses BuildInstallReason to include the downgrade code.
          state.LastInstallAttemptUtc = DateTimeOffset.UtcNow;
          state.LastInstallStatus = orchestrationResult.InstallResult.Status.ToString();
          state.LastInstallCode = orchestrationResult.InstallResult.Code;
          state.LastInstallReason = orchestrationResult.InstallResult.Reason;
          state.LastInstallExitCode = orchestrationResult.InstallResult.ExitCode;
          state.LastInstallLogPath = orchestrationResult.InstallResult.LogPath;
          state.LastReason = BuildInstallReason(sourcePathReasonPrefix, orchestrationResult);

          string installOutcome = GetInstallStatusLabel(orchestrationResult.InstallResult.Status);
          // For a downgrade the phase records the orchestrator's overall code and reason;
          // otherwise it records the MSI install's own code and reason.
          string installReasonCode = orchestrationResult.Decision.RequiresDowngrade
            ? orchestrationResult.Code
            : orchestrationResult.InstallResult.Code;
          string installReason = orchestrationResult.Decision.RequiresDowngrade
            ? orchestrationResult.Reason
            : orchestrationResult.InstallResult.Reason;
          SetPhaseOutcome(state.Install, installOutcome, installReasonCode, installReason);
          RecordTransition(state, "install", installOutcome, installReasonCode, installReason);

          // Success cases set no blocking reason; every other status sets one under 'install',
          // using InstallResult details for install outcomes and orchestrator details for
          // downgrade failures.
          switch (orchestrationResult.Status)
          {
            case DowngradeOrchestrationStatus.InstallSucceeded:
              state.LastResult = "update-install-succeeded";
              this._log.WriteInfo($"MSI install for {candidateVersion} succeeded: {orchestrationResult.InstallResult.Code} ({orchestrationResult.InstallResult.Reason})");
              break;
            case DowngradeOrchestrationStatus.InstallTimedOut:
              SetBlockingReason(state, "install", orchestrationResult.InstallResult.Code, orchestrationResult.InstallResult.Reason);
              state.LastResult = "update-install-timeout";
              this._log.WriteError($"MSI install for {candidateVersion} timed out: {orchestrationResult.InstallResult.Code} ({orchestrationResult.InstallResult.Reason})");
              break;
            case DowngradeOrchestrationStatus.InstallSkipped:
              SetBlockingReason(state, "install", orchestrationResult.InstallResult.Code, orchestrationResult.InstallResult.Reason);
              state.LastResult = "update-install-skipped";
              this._log.WriteInfo($"MSI install for {candidateVersion} skipped: {orchestrationResult.InstallResult.Code} ({orchestrationResult.InstallResult.Reason})");
              break;
            case DowngradeOrchestrationStatus.DowngradeSucceeded:
              state.LastResult = "downgrade-succeeded";
              this._log.WriteInfo($"Downgrade to {candidateVersion} succeeded: {orchestrationResult.Code} ({orchestrationResult.Reason})");
              break;
            case DowngradeOrchestrationStatus.DowngradeUninstallFailed:
              SetBlockingReason(state, "install", orchestrationResult.Code, orchestrationResult.Reason);
              state.LastResult = "downgrade-uninstall-failed";
              this._log.WriteError($"Downgrade to {candidateVersion} failed during uninstall: {orchestrationResult.Code} ({orchestrationResult.Reason})");
              break;
            case DowngradeOrchestrationStatus.DowngradeInstallFailed:
              SetBlockingReason(state, "install", orchestrationResult.Code, orchestrationResult.Reason);
              state.LastResult = "downgrade-install-failed";
              this._log.WriteError($"Downgrade to {candidateVersion} failed during install: {orchestrationResult.Code} ({orchestrationResult.Reason})");
              break;
            default:
              SetBlockingReason(state, "install", orchestrationResult.InstallResult.Code, orchestrationResult.InstallResult.Reason);
              state.LastResult = "update-install-failed";
              this._log.WriteError($"MSI install for {candidateVersion} failed: {orchestrationResult.InstallResult.Code} ({orchestrationResult.InstallResult.Reason})");
              break;
          }
        }
        // Runs after every staging outcome, success included, so the pending fields set above are
        // empty when the state is written at the end of the tick.
        ClearPendingUpdate(state);
      }
    }
    else
    {
      // With no install needed, the pending data and the scheduler's candidate tracking fields are
      // cleared, and the outcome is recorded under Scheduling with the comparison's code.
      ClearPendingUpdate(state);
      state.SchedulerCandidateVersion = null;
      state.SchedulerCandidateFirstSeenUtc = null;
      state.SchedulerCandidateReleaseTimestampUtc = null;
      SetPhaseOutcome(state.Scheduling, "not-required", downgradeDecision.Code, downgradeDecision.Reason);
      RecordTransition(state, "version-compare", "not-required", downgradeDecision.Code, downgradeDecision.Reason);
      state.LastResult = "noop";
      state.LastReason = sourcePathReasonPrefix + "no-new-version";
    }

    // The single write for every path that reaches the end; it returns the policy's interval.
    this._stateStore.Write(state);
    return effectivePolicy.PollInterval;
  }

  /// <summary>
  /// Resets lifecycle details before each tick so state reflects only the current run.
  /// </summary>
  /// <param name="state">Updater state to reset.</param>
  private static void ResetLifecycleState(UpdaterState state)
  {
    // Tick-start values, which the first RecordTransition sets again; PolicySource and
    // LastOrchestrationPath stay 'none' unless a later step replaces them.
    state.LifecyclePhase = "tick-start";
    state.LifecycleCode = "scheduled";
    state.LifecycleReason = "Scheduled updater health tick.";
    state.PolicySource = "none";
    state.LastOrchestrationPath = "none";
    // Blocking fields start null, so a tick in which no step blocks persists no blocking reason.
    state.BlockingPhase = null;
    state.BlockingReasonCode = null;
    state.BlockingReason = null;
    // Fresh outcome objects rather than cleared fields, so no phase carries over status, code or
    // reason; phases a tick never reaches keep default values.
    state.MigrationGate = new UpdaterPhaseOutcome();
    state.PriverioActivityGate = new UpdaterPhaseOutcome();
    state.PolicyResolution = new UpdaterPhaseOutcome();
    state.VersionPolling = new UpdaterPhaseOutcome();
    state.DownloadResolution = new UpdaterPhaseOutcome();
    state.Scheduling = new UpdaterPhaseOutcome();
    state.Staging = new UpdaterPhaseOutcome();
    state.Install = new UpdaterPhaseOutcome();
    state.SelfUpdateDecision = new UpdaterPhaseOutcome();
    state.SelfUpdateExecution = new UpdaterPhaseOutcome();
    // A new list each tick; RecordTransition appends to it, so the persisted list holds only this
    // tick's transitions, in order.
    state.PhaseTransitions = new List<UpdaterPhaseTransition>();
  }

  /// <summary>
  /// Sets outcome details for one lifecycle phase.
  /// </summary>
  /// <param name="phaseOutcome">Target outcome record.</param>
  /// <param name="status">Status text.</param>
  /// <param name="code">Outcome code.</param>
  /// <param name="reason">Outcome reason.</param>
  private static void SetPhaseOutcome(UpdaterPhaseOutcome phaseOutcome, string status, string code, string reason)
  {
    // Overwrites all three fields, so a later call for the same phase replaces an earlier one.
    phaseOutcome.Status = status;
    phaseOutcome.Code = code;
    phaseOutcome.Reason = reason;
  }

  /// <summary>
  /// Records one lifecycle transition.
  /// </summary>
  /// <param name="state">Updater state.</param>
  /// <param name="phase">Lifecycle phase identifier.</param>
  /// <param name="status">Lifecycle status.</param>
  /// <param name="code">Transition code.</param>
  /// <param name="reason">Transition reason.</param>
  private static void RecordTransition(UpdaterState state, string phase, string status, string code, string reason)
  {
    // The lifecycle fields hold the latest transition while the list keeps the sequence; a
    // scheduling deferral ends with LifecyclePhase 'scheduling' after tick-start, migration,
    // overwatch, policy, activity, version-poll, download and version-compare entries.
    state.LifecyclePhase = phase;
    state.LifecycleCode = code;
    state.LifecycleReason = reason;
    state.PhaseTransitions.Add(new UpdaterPhaseTransition
    {
      Phase = phase,
      Status = status,
      Code = code,
      Reason = reason
    });
  }

  /// <summary>
  /// Records the active blocking reason.
  /// </summary>
  /// <param name="state">Updater state.</param>
  /// <param name="phase">Blocking phase.</param>
  /// <param name="code">Blocking code.</param>
  /// <param name="reason">Blocking reason.</param>
  private static void SetBlockingReason(UpdaterState state, string phase, string code, string reason)
  {
    // Last call wins, so only one blocking phase is kept; ResetLifecycleState clears it at tick
    // start.
    state.BlockingPhase = phase;
    state.BlockingReasonCode = code;
    state.BlockingReason = reason;
  }

  /// <summary>
  /// Normalizes install status values for persisted state text.
  /// </summary>
  /// <param name="status">MSI install status.</param>
  /// <returns>Normalized status label.</returns>
  private static string GetInstallStatusLabel(MsiInstallStatus status)
  {
    // Example: Succeeded maps to 'succeeded' and TimedOut to 'timed-out'; any status not listed
    // maps to 'failed'.
    return status switch
    {
      MsiInstallStatus.Succeeded => "succeeded",
      MsiInstallStatus.TimedOut => "timed-out",
      MsiInstallStatus.Skipped => "skipped",
      _ => "failed"
    };
  }

  /// <summary>
  /// Reason text distinguishing the legacy uninstall step from the install outcome.
  /// </summary>
  /// <param name="sourcePathReasonPrefix">Persisted reason prefix.</param>
  /// <param name="result">Orchestration result.</param>
  /// <returns>The reason text.</returns>
  private static string BuildInstallReason(string sourcePathReasonPrefix, DowngradeOrchestrationResult result)
  {
    // Example: prefix 'S:', decision code 'D' and result code 'R' give 'S:D:R' for a downgrade and
    // 'S:R' otherwise.
    if (result.Decision.RequiresDowngrade)
    {
      return sourcePathReasonPrefix + result.Decision.Code + ":" + result.Code;
    }

    return sourcePathReasonPrefix + result.Code;
  }

  /// <summary>
  /// Computes a SHA-256 hash of the given file, returning a lowercase hex string.
  /// </summary>
  private static string ComputeSha256(string filePath)
  {
    using FileStream stream = File.OpenRead(filePath);
    // HashData reads the stream to its end; the 32 hash bytes become a 64-character hex string,
    // lowercased so that 'AB' becomes 'ab'.
    byte[] hashBytes = System.Security.Cryptography.SHA256.HashData(stream);
    return Convert.ToHexString(hashBytes).ToLowerInvariant();
  }

  /// <summary>
  /// Clears pending-artifact and last artifact classification fields from state.
  /// </summary>
  /// <param name="state">State to clear.</param>
  private static void ClearPendingUpdate(UpdaterState state)
  {
    // Clears only the six pending-artifact fields; the self-update, install and scheduler fields
    // are left as they are.
    state.PendingVersion = null;
    state.PendingDownloadUrl = null;
    state.PendingArtifactPath = null;
    state.PendingArtifactHash = null;
    state.PendingArtifactCode = null;
    state.PendingArtifactReason = null;
  }
}
