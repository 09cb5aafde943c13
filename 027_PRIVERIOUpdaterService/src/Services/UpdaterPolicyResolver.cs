/*
 * Builds the updater's effective policy from a machine-level override and a tenancy default
 * fetched with the machine license key, then checks the merged result. ResolveAsync reads the
 * machine override first, decides from the license and tenancy outcomes whether it can continue,
 * and passes both policies to MergePolicies, where machine values win field by field. Validate
 * then applies ordered checks and defaults, returning the first failure or an
 * EffectiveUpdaterPolicy holding the update source and scheduling settings.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class UpdaterPolicyResolver : IUpdaterPolicyResolver
{
    private readonly ILicenseKeyProvider _licenseKeyProvider;
    private readonly ITenancyDefaultPolicyProvider _tenancyDefaultPolicyProvider;
    private readonly IMachinePolicyOverrideProvider _machinePolicyOverrideProvider;
    /// <summary>
    /// Fallback poll interval for when neither policy sets one; it is copied from the options at
    /// construction because TimeSpan is a value type.
    /// </summary>
    private readonly TimeSpan _defaultPollInterval;

    public UpdaterPolicyResolver(
        ILicenseKeyProvider licenseKeyProvider,
        ITenancyDefaultPolicyProvider tenancyDefaultPolicyProvider,
        IMachinePolicyOverrideProvider machinePolicyOverrideProvider,
        UpdaterOptions options)
    {
        _licenseKeyProvider = licenseKeyProvider;
        _tenancyDefaultPolicyProvider = tenancyDefaultPolicyProvider;
        _machinePolicyOverrideProvider = machinePolicyOverrideProvider;
        _defaultPollInterval = options.PollInterval;
    }

    public async Task<PolicyResolutionResult> ResolveAsync(CancellationToken cancellationToken)
    {
        // The machine override is read before the license, so a read failure here stops resolution
        // even when a license and tenancy policy would be available.
        var machineOverride = _machinePolicyOverrideProvider.GetPolicyOverride();
        if (machineOverride.Status == PolicyReadStatus.Failure)
        {
            return PolicyResolutionResult.Fail(machineOverride.Code!, machineOverride.Reason!);
        }

        var machinePolicy = machineOverride.Policy;
        var licenseResult = _licenseKeyProvider.GetMachineLicenseKey();
        // A complete machine source (a channel, a version URL and an MSI URL) lets resolution
        // continue without a license key or a tenancy policy.
        var hasCompleteMachineSource = HasCompleteSource(machinePolicy);
        if (!licenseResult.Success && !hasCompleteMachineSource)
        {
            return PolicyResolutionResult.Fail(licenseResult.Code!, licenseResult.Reason!);
        }

        // Placeholder used when no license key is available, so the tenancy policy stays null and
        // only machine values and defaults are merged.
        var tenancyResult = PolicyReadResult.NotConfigured(
            "tenancy-policy-skipped",
            "Tenancy policy lookup skipped.");

        if (licenseResult.Success && licenseResult.LicenseKey is not null)
        {
            tenancyResult = await _tenancyDefaultPolicyProvider
                .GetTenancyDefaultPolicyAsync(licenseResult.LicenseKey, cancellationToken)
                .ConfigureAwait(false);

            // A tenancy read failure is fatal only when the machine policy cannot stand alone;
            // otherwise it is ignored.
            if (tenancyResult.Status == PolicyReadStatus.Failure && !hasCompleteMachineSource)
            {
                return PolicyResolutionResult.Fail(tenancyResult.Code!, tenancyResult.Reason!);
            }
        }

        // A tenancy read that did not succeed contributes no values to the merge.
        var tenancyPolicy = tenancyResult.Success ? tenancyResult.Policy! : null;
        var effectivePolicy = MergePolicies(tenancyPolicy, machinePolicy);
        return Validate(effectivePolicy);
    }

    /// <summary>
    /// Merges field by field: a non-null machine value wins, otherwise the tenancy value is used,
    /// otherwise null; only PollInterval has a further fallback. For example, a null machine
    /// PollInterval with a tenancy value of 30 minutes gives 30 minutes, and both null gives the
    /// configured default. Fields can come from different sources, such as a machine VersionUrl
    /// with a tenancy MsiUrl.
    /// </summary>
    private UpdaterPolicyDefinition MergePolicies(UpdaterPolicyDefinition? tenancyPolicy, UpdaterPolicyDefinition? machinePolicy)
    {
        return new UpdaterPolicyDefinition(
            machinePolicy?.PollInterval ?? tenancyPolicy?.PollInterval ?? _defaultPollInterval,
            machinePolicy?.Channel ?? tenancyPolicy?.Channel,
            machinePolicy?.VersionUrl ?? tenancyPolicy?.VersionUrl,
            machinePolicy?.MsiUrl ?? tenancyPolicy?.MsiUrl,
            machinePolicy?.MsiSha256 ?? tenancyPolicy?.MsiSha256,
            machinePolicy?.AllowedUpdateHours ?? tenancyPolicy?.AllowedUpdateHours,
            machinePolicy?.UpdateOnNextRestart ?? tenancyPolicy?.UpdateOnNextRestart,
            machinePolicy?.UpdateNoSoonerThanDays ?? tenancyPolicy?.UpdateNoSoonerThanDays,
            machinePolicy?.OnlyAllowedWhenNoHandlesPresent ?? tenancyPolicy?.OnlyAllowedWhenNoHandlesPresent,
            machinePolicy?.IsEnabled ?? tenancyPolicy?.IsEnabled,
            machinePolicy?.UpdateToMode ?? tenancyPolicy?.UpdateToMode,
            machinePolicy?.SpecificVersion ?? tenancyPolicy?.SpecificVersion,
            machinePolicy?.ReleaseTimestampUtc ?? tenancyPolicy?.ReleaseTimestampUtc,
            machinePolicy?.VersionUrlX64 ?? tenancyPolicy?.VersionUrlX64,
            machinePolicy?.VersionUrlArm64 ?? tenancyPolicy?.VersionUrlArm64,
            machinePolicy?.MsiUrlX64 ?? tenancyPolicy?.MsiUrlX64,
            machinePolicy?.MsiUrlArm64 ?? tenancyPolicy?.MsiUrlArm64);
    }

    /// <summary>
    /// True when the policy has a channel, at least one non-blank version URL for any architecture
    /// and at least one non-blank MSI URL; URL format, HTTPS and the hash are not checked here.
    /// </summary>
    private static bool HasCompleteSource(UpdaterPolicyDefinition? policy)
    {
        return policy?.Channel is not null &&
               (!string.IsNullOrWhiteSpace(policy.VersionUrl) || !string.IsNullOrWhiteSpace(policy.VersionUrlX64) || !string.IsNullOrWhiteSpace(policy.VersionUrlArm64)) &&
               (!string.IsNullOrWhiteSpace(policy.MsiUrl) || !string.IsNullOrWhiteSpace(policy.MsiUrlX64) || !string.IsNullOrWhiteSpace(policy.MsiUrlArm64));
    }

    /// <summary>
    /// Checks run in order and the first failure is returned, so a policy with several problems
    /// reports only the earliest one.
    /// </summary>
    private static PolicyResolutionResult Validate(UpdaterPolicyDefinition mergedPolicy)
    {
        if (mergedPolicy.PollInterval is null || mergedPolicy.PollInterval <= TimeSpan.Zero)
        {
            return PolicyResolutionResult.Fail("policy-poll-interval-invalid", "Effective poll interval must be greater than zero.");
        }

        // Only an explicit false disables the updater; an unset IsEnabled is treated as enabled.
        if (mergedPolicy.IsEnabled == false)
        {
            return PolicyResolutionResult.Fail("policy-disabled", "Effective policy disables updater execution.");
        }

        if (mergedPolicy.Channel is null)
        {
            return PolicyResolutionResult.Fail("policy-channel-missing", "Effective selected channel is missing.");
        }

        // The generic URL is preferred, then x64, then Arm64; the MSI URL below uses the same
        // order.
        var versionUrl = mergedPolicy.VersionUrl ?? mergedPolicy.VersionUrlX64 ?? mergedPolicy.VersionUrlArm64;
        if (string.IsNullOrWhiteSpace(versionUrl))
        {
            return PolicyResolutionResult.Fail("policy-version-url-missing", "Effective VersionUrl is missing.");
        }

        if (!TryValidateHttpsUri(versionUrl, out var reason))
        {
            return PolicyResolutionResult.Fail("policy-version-url-invalid", reason);
        }

        // Architecture-specific URLs are checked even when they were not chosen above; blank ones
        // pass.
        if (!TryValidateOptionalHttpsUri(mergedPolicy.VersionUrlX64, out reason))
        {
            return PolicyResolutionResult.Fail("policy-version-url-x64-invalid", reason);
        }

        if (!TryValidateOptionalHttpsUri(mergedPolicy.VersionUrlArm64, out reason))
        {
            return PolicyResolutionResult.Fail("policy-version-url-arm64-invalid", reason);
        }

        var msiUrl = mergedPolicy.MsiUrl ?? mergedPolicy.MsiUrlX64 ?? mergedPolicy.MsiUrlArm64;
        if (string.IsNullOrWhiteSpace(msiUrl))
        {
            return PolicyResolutionResult.Fail("policy-msi-url-missing", "Effective MsiUrl is missing.");
        }

        if (!TryValidateHttpsUri(msiUrl, out reason))
        {
            return PolicyResolutionResult.Fail("policy-msi-url-invalid", reason);
        }

        if (!TryValidateOptionalHttpsUri(mergedPolicy.MsiUrlX64, out reason))
        {
            return PolicyResolutionResult.Fail("policy-msi-url-x64-invalid", reason);
        }

        if (!TryValidateOptionalHttpsUri(mergedPolicy.MsiUrlArm64, out reason))
        {
            return PolicyResolutionResult.Fail("policy-msi-url-arm64-invalid", reason);
        }

        // A non-null reason marks an invalid hash, while a null return with a null reason means no
        // hash was configured.
        var msiSha256 = NormalizeSha256OrNull(mergedPolicy.MsiSha256, out reason);
        if (reason is not null)
        {
            return PolicyResolutionResult.Fail("policy-msi-sha256-invalid", reason);
        }

        // Unset scheduling values default to no restart-triggered update, no minimum day gap and
        // requiring that no handles are present.
        var updateOnNextRestart = mergedPolicy.UpdateOnNextRestart ?? false;
        var updateNoSoonerThanDays = mergedPolicy.UpdateNoSoonerThanDays ?? 0;
        var onlyAllowedWhenNoHandlesPresent = mergedPolicy.OnlyAllowedWhenNoHandlesPresent ?? true;
        var allowedUpdateHours = string.IsNullOrWhiteSpace(mergedPolicy.AllowedUpdateHours)
            ? null
            : mergedPolicy.AllowedUpdateHours.Trim();
        // An unset mode becomes the enum's default (zero) value.
        var updateToMode = mergedPolicy.UpdateToMode.GetValueOrDefault();
        var specificVersion = string.IsNullOrWhiteSpace(mergedPolicy.SpecificVersion)
            ? null
            : mergedPolicy.SpecificVersion.Trim();

        if (updateNoSoonerThanDays < 0)
        {
            return PolicyResolutionResult.Fail(
                "policy-update-no-sooner-than-days-invalid",
                "UpdateNoSoonerThanDays must be zero or greater.");
        }

        if (updateToMode == UpdateTargetMode.SpecificVersion &&
            (!System.Version.TryParse(specificVersion, out _) ||
             string.Equals(specificVersion, "0.0.0", StringComparison.OrdinalIgnoreCase)))
        {
            return PolicyResolutionResult.Fail("policy-specific-version-invalid", "Specific version mode requires a valid target version.");
        }

        // Restart-triggered updates and allowed hour windows are rejected when both are set.
        if (updateOnNextRestart && !string.IsNullOrWhiteSpace(allowedUpdateHours))
        {
            return PolicyResolutionResult.Fail(
                "policy-scheduler-mutually-exclusive",
                "AllowedUpdateHours cannot be combined with UpdateOnNextRestart.");
        }

        // Only the success flag and the error message are used here; the parsed hours are
        // discarded and the trimmed string is kept instead.
        if (!AllowedUpdateHoursParser.TryParse(allowedUpdateHours, out _, out var allowedUpdateHoursError))
        {
            return PolicyResolutionResult.Fail(
                "policy-allowed-update-hours-invalid",
                allowedUpdateHoursError!);
        }

        // PollInterval and Channel are non-null because of the checks above; the chosen URLs are
        // trimmed, while the architecture-specific URLs are passed on as merged.
        return PolicyResolutionResult.Ok(new EffectiveUpdaterPolicy(
            mergedPolicy.PollInterval!.Value,
            new ChannelUpdateSource(
                mergedPolicy.Channel!.Value,
                versionUrl.Trim(),
                msiUrl.Trim(),
                msiSha256,
                updateToMode,
                specificVersion,
                mergedPolicy.ReleaseTimestampUtc,
                mergedPolicy.VersionUrlX64,
                mergedPolicy.VersionUrlArm64,
                mergedPolicy.MsiUrlX64,
                mergedPolicy.MsiUrlArm64),
            new UpdaterSchedulingPolicy(
                allowedUpdateHours,
                updateOnNextRestart,
                updateNoSoonerThanDays,
                onlyAllowedWhenNoHandlesPresent)));
    }

    /// <summary>
    /// Trims the value, requires exactly 64 hex digits and lowercases it, so a padded uppercase
    /// 64-digit hash yields its lowercase form; an invalid value sets a reason that quotes the
    /// untrimmed input and returns null.
    /// </summary>
    private static string? NormalizeSha256OrNull(string? value, out string? reason)
    {
        reason = null;
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        var normalized = value.Trim();
        if (normalized.Length != 64 || !normalized.All(Uri.IsHexDigit))
        {
            reason = $"MsiSha256 '{value}' must be a 64-character hexadecimal value.";
            return null;
        }

        return normalized.ToLowerInvariant();
    }

    /// <summary>
    /// Requires an absolute URI whose scheme is https in any letter case; reason is "OK" on success
    /// and a message naming the value otherwise.
    /// </summary>
    private static bool TryValidateHttpsUri(string value, out string reason)
    {
        reason = "OK";
        if (!Uri.TryCreate(value, UriKind.Absolute, out var uri))
        {
            reason = $"URL '{value}' is invalid.";
            return false;
        }

        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            reason = $"URL '{value}' must use HTTPS.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Null, empty or whitespace values pass with a null reason; any other value must meet the
    /// HTTPS rules.
    /// </summary>
    private static bool TryValidateOptionalHttpsUri(string? value, out string? reason)
    {
        reason = null;
        return string.IsNullOrWhiteSpace(value) || TryValidateHttpsUri(value, out reason!);
    }
}
