using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Runs the stop, replace and restart hooks in order as a pre-flight, then starts the bootstrap
/// that performs them; the first failing step ends the attempt.
/// </summary>
public sealed class SelfUpdateOrchestrator : ISelfUpdateOrchestrator
{
    /// <summary>
    /// Hooks run in this order. A failing stage ends the attempt, so no later stage runs.
    /// </summary>
    private static readonly SelfUpdateHookStage[] Stages =
    [
        SelfUpdateHookStage.StopService,
        SelfUpdateHookStage.ReplacePayload,
        SelfUpdateHookStage.RestartService
    ];

    private readonly ISelfUpdateHookRunner _hookRunner;
    private readonly ISelfUpdateBootstrapLauncher _bootstrapLauncher;
    private readonly UpdaterOptions _options;
    private readonly ILog _log;

    public SelfUpdateOrchestrator(
        ISelfUpdateHookRunner hookRunner,
        ISelfUpdateBootstrapLauncher bootstrapLauncher,
        UpdaterOptions options,
        ILog log)
    {
        _hookRunner = hookRunner;
        _bootstrapLauncher = bootstrapLauncher;
        _options = options;
        _log = log;
    }

    public async Task<SelfUpdateExecutionResult> ExecuteAsync(SelfUpdatePlan plan, CancellationToken cancellationToken)
    {
        // The evaluator checks this flag as well. Checking here too means a plan is never run
        // while self-update is disabled.
        if (!_options.SelfUpdateEnabled)
        {
            return SelfUpdateExecutionResult.Skipped("self-update-disabled", "Self-update is disabled.");
        }

        foreach (var stage in Stages)
        {
            var hookResult = await _hookRunner.RunAsync(stage, plan, cancellationToken).ConfigureAwait(false);
            if (!hookResult.Success)
            {
                return SelfUpdateExecutionResult.Failed(hookResult.Code, $"Stage {stage}: {hookResult.Reason}");
            }

            // Only successful stages are logged here. A failure returns with the stage named in
            // the reason.
            _log.WriteInfo($"Self-update hook {stage}: {hookResult.Code}.");
        }

        var launchResult = _bootstrapLauncher.Launch(plan);
        // A launch reported as Started but without a process id still counts as a failure, because
        // the handoff result needs the id.
        if (launchResult.Status != SelfUpdateBootstrapLaunchStatus.Started || launchResult.ProcessId is null)
        {
            return SelfUpdateExecutionResult.Failed(launchResult.Code, launchResult.Reason);
        }

        return SelfUpdateExecutionResult.HandoffStarted(launchResult.Code, launchResult.Reason, launchResult.ProcessId.Value);
    }
}
