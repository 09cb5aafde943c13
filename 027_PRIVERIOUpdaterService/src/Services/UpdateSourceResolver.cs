/*
 * Picks where updates come from and how they are scheduled, and returns a result tagged with
 * PolicySourcePath or OfflineRegistrySourcePath. It asks the updater policy resolver first. If
 * that yields no policy for any reason other than "policy-disabled", it reads the offline channel
 * selected in the registry and wraps it in a fallback EffectiveUpdaterPolicy. A failure is
 * reported under the policy resolver's code, with the offline provider's reason appended.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Takes the effective policy (machine override over tenancy default) first. When that cannot be
/// resolved, the legacy offline channel in the registry is used with default scheduling, unless
/// the policy itself disabled the updater.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class UpdateSourceResolver : IUpdateSourceResolver
{
    /// <summary>
    /// These tags on successful results name the branch that produced the policy.
    /// </summary>
    public const string PolicySourcePath = "policy";
    public const string OfflineRegistrySourcePath = "offline-registry";

    private readonly IUpdaterPolicyResolver _updaterPolicyResolver;
    private readonly IOfflineChannelRegistryProvider _offlineChannelRegistryProvider;
    /// <summary>
    /// The poll interval is read once from UpdaterOptions at construction, and only the fallback
    /// policy uses it.
    /// </summary>
    private readonly TimeSpan _defaultPollInterval;

    public UpdateSourceResolver(
        IUpdaterPolicyResolver updaterPolicyResolver,
        IOfflineChannelRegistryProvider offlineChannelRegistryProvider,
        UpdaterOptions options)
    {
        _updaterPolicyResolver = updaterPolicyResolver;
        _offlineChannelRegistryProvider = offlineChannelRegistryProvider;
        _defaultPollInterval = options.PollInterval;
    }

    public async Task<UpdateSourceResolutionResult> ResolveAsync(CancellationToken cancellationToken)
    {
        var policyResult = await _updaterPolicyResolver.ResolveAsync(cancellationToken).ConfigureAwait(false);
        // Success alone is not enough: a successful result with a null policy falls through to the
        // disabled check and then to the registry fallback.
        if (policyResult.Success && policyResult.Policy is not null)
        {
            return UpdateSourceResolutionResult.Ok(
                policyResult.Policy,
                PolicySourcePath,
                "source-policy-resolved",
                "Update source resolved from effective updater policy.");
        }

        // A policy that switches the updater off is an answer, not a failure to fall back from.
        if (string.Equals(policyResult.Code, "policy-disabled", StringComparison.Ordinal))
        {
            return UpdateSourceResolutionResult.Fail(policyResult.Code, policyResult.Reason);
        }

        var offlineResult = _offlineChannelRegistryProvider.GetSelectedSource();
        if (!offlineResult.Success || offlineResult.Source is null)
        {
            // The reason joins the policy message and the offline message, so a single line shows
            // why each source failed.
            return UpdateSourceResolutionResult.Fail(
                policyResult.Code,
                $"{policyResult.Reason} Offline channel fallback unavailable: {offlineResult.Reason}");
        }

        // The fallback has no hours window, no restart-only mode and no hold-back days, so
        // UpdateSchedulingEvaluator allows it as soon as a candidate version exists.
        var fallbackPolicy = new EffectiveUpdaterPolicy(
            _defaultPollInterval,
            offlineResult.Source,
            new UpdaterSchedulingPolicy(
                AllowedUpdateHours: null,
                UpdateOnNextRestart: false,
                UpdateNoSoonerThanDays: 0));

        return UpdateSourceResolutionResult.Ok(
            fallbackPolicy,
            OfflineRegistrySourcePath,
            "source-offline-registry-fallback",
            $"Policy unavailable ({policyResult.Code}); using offline channel '{offlineResult.Source.Channel}' from the registry.");
    }
}
