using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// A staged executable (payload.exe) is a new build of this service and needs the bootstrap
/// handoff; anything else, an MSI above all, follows install orchestration.
/// </summary>
public sealed class SelfUpdatePlanEvaluator : ISelfUpdatePlanEvaluator
{
    private readonly UpdaterOptions _options;
    private readonly IUpdaterServiceProcessInfoProvider _processInfoProvider;

    public SelfUpdatePlanEvaluator(UpdaterOptions options, IUpdaterServiceProcessInfoProvider processInfoProvider)
    {
        _options = options;
        _processInfoProvider = processInfoProvider;
    }

    public SelfUpdatePlanResult Evaluate(ArtifactStagingResult stagingResult)
    {
        // A null result, failed staging and an empty path all mean there is nothing to plan.
        if (stagingResult is null || !stagingResult.Success || string.IsNullOrWhiteSpace(stagingResult.ArtifactPath))
        {
            return SelfUpdatePlanResult.NotApplicable(
                "self-update-not-applicable-no-artifact",
                "No staged artifact is available.");
        }

        // Only the extension decides, compared ignoring case, so PAYLOAD.EXE counts. A path with
        // no extension gives an empty string and is not applicable.
        if (!string.Equals(Path.GetExtension(stagingResult.ArtifactPath), ".exe", StringComparison.OrdinalIgnoreCase))
        {
            return SelfUpdatePlanResult.NotApplicable(
                "self-update-not-applicable",
                "Staged artifact is not an updater service payload.");
        }

        // A non-exe artifact has already returned NotApplicable above, so a disabled self-update
        // blocks only executable payloads.
        if (!_options.SelfUpdateEnabled)
        {
            return SelfUpdatePlanResult.Blocked(
                "self-update-disabled",
                "Staged artifact is an updater service payload but self-update is disabled.");
        }

        if (string.IsNullOrWhiteSpace(_options.SelfUpdateBootstrapPath))
        {
            return SelfUpdatePlanResult.Blocked(
                "self-update-bootstrap-path-missing",
                "SelfUpdateBootstrapPath is not configured.");
        }

        // The running executable is the file the payload replaces, so without its path no plan can
        // be made.
        var currentExecutablePath = _processInfoProvider.GetCurrentExecutablePath();
        if (string.IsNullOrWhiteSpace(currentExecutablePath))
        {
            return SelfUpdatePlanResult.Blocked(
                "self-update-current-executable-unknown",
                "Path of the running updater service could not be determined.");
        }

        return SelfUpdatePlanResult.Applicable(
            "self-update-applicable",
            "Staged artifact replaces the running updater service.",
            new SelfUpdatePlan(
                _options.UpdaterServiceName,
                _options.SelfUpdateBootstrapPath,
                stagingResult.ArtifactPath,
                currentExecutablePath,
                _options.StateFilePath));
    }
}
