/*
 * Builds the updater policy from values under an HKLM key whose path comes from UpdaterOptions,
 * and reports the outcome as a Fail, NotConfigured or Ok PolicyReadResult. GetPolicyOverride opens
 * the root key and reads each optional scheduling value through small static helpers. Each helper
 * returns null when the value is absent and reports a bad format through an out error string, and
 * the first error ends the read. When OfflineModeEnabled is not truthy, only the scheduling values
 * are returned, or NotConfigured if none of them are set. Otherwise a channel must be selected,
 * and its Channels subkey must supply VersionUrl and MsiUrl.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Reads the updater policy override from the configured updater registry root under HKLM.
/// </summary>
public sealed class HklmPolicyOverrideProvider : IMachinePolicyOverrideProvider
{
    private readonly IRegistryHiveReader _registryHiveReader;
    /// <summary>
    /// Captured once at construction, so a blank path makes every GetPolicyOverride call fail until
    /// the provider is rebuilt.
    /// </summary>
    private readonly string _updaterRegistryRootPath;

    public HklmPolicyOverrideProvider(
        IRegistryHiveReader registryHiveReader,
        UpdaterOptions options)
    {
        _registryHiveReader = registryHiveReader;
        _updaterRegistryRootPath = options.UpdaterRegistryRootPath;
    }

    public PolicyReadResult GetPolicyOverride()
    {
        // Checked before touching the registry, so an unset path is a failure, while a set path
        // whose key does not exist is reported below as NotConfigured.
        if (string.IsNullOrWhiteSpace(_updaterRegistryRootPath))
        {
            return PolicyReadResult.Fail("machine-policy-root-missing", "UpdaterRegistryRootPath is not configured.");
        }

        using IRegistryKeyHandle? updaterRoot = _registryHiveReader.OpenLocalMachineSubKey(_updaterRegistryRootPath);
        // A missing root key means no machine policy rather than an error; the using declaration
        // disposes the handle on every return path that follows.
        if (updaterRoot is null)
        {
            return PolicyReadResult.NotConfigured(
                "machine-policy-root-not-found",
                $"HKLM '{_updaterRegistryRootPath}' was not found.");
        }

        // An unparseable or non-positive PollIntervalMinutes aborts the whole read, even when
        // every other value is valid.
        TimeSpan? pollInterval = ReadPollInterval(updaterRoot, out string? pollIntervalError);
        if (pollIntervalError is not null)
        {
            return PolicyReadResult.Fail("machine-policy-poll-interval-invalid", pollIntervalError);
        }

        string? allowedUpdateHours = ReadAllowedUpdateHours(updaterRoot);
        bool? updateOnNextRestart = ReadOptionalBoolean(updaterRoot, "UpdateOnNextRestart", out string? updateOnNextRestartError);
        // The older name UpdateOnPRIVERIORestart is read only when it exists, and ??= keeps the
        // newer name's value if that produced one. If the newer value was invalid it yields null,
        // so the fallback runs, and its own result replaces the error through the shared out
        // variable.
        if (updaterRoot.GetValue("UpdateOnPRIVERIORestart") is not null)
        {
            updateOnNextRestart ??= ReadOptionalBoolean(updaterRoot, "UpdateOnPRIVERIORestart", out updateOnNextRestartError);
        }
        if (updateOnNextRestartError is not null)
        {
            return PolicyReadResult.Fail(
                "machine-policy-update-on-next-restart-invalid",
                updateOnNextRestartError);
        }

        int? updateNoSoonerThanDays = ReadOptionalInt(updaterRoot, "UpdateNoSoonerThanDays", out string? updateNoSoonerThanDaysError);
        // Same fallback pattern: UpdateEligibleDelay is consulted only when UpdateNoSoonerThanDays
        // gave null, and the fallback read resets the error variable. The integer is passed on as
        // read, with no range applied here.
        if (updaterRoot.GetValue("UpdateEligibleDelay") is not null)
        {
            updateNoSoonerThanDays ??= ReadOptionalInt(updaterRoot, "UpdateEligibleDelay", out updateNoSoonerThanDaysError);
        }
        if (updateNoSoonerThanDaysError is not null)
        {
            return PolicyReadResult.Fail(
                "machine-policy-update-no-sooner-than-days-invalid",
                updateNoSoonerThanDaysError);
        }

        bool? onlyAllowedWhenNoHandlesPresent = ReadOptionalBoolean(
            updaterRoot,
            "OnlyAllowedWhenNoHandlesPresent",
            out string? onlyAllowedWhenNoHandlesPresentError);
        if (onlyAllowedWhenNoHandlesPresentError is not null)
        {
            return PolicyReadResult.Fail(
                "machine-policy-only-allowed-when-no-handles-present-invalid",
                onlyAllowedWhenNoHandlesPresentError);
        }

        // The UpdateTo value is parsed before SpecificVersion so that the 0.0.0 rule below can
        // override whatever mode it chose.
        UpdateTargetMode? updateTarget = ReadOptionalUpdateTargetMode(updaterRoot, out string? updateTargetError);
        if (updateTargetError is not null)
        {
            return PolicyReadResult.Fail("machine-policy-update-to-invalid", updateTargetError);
        }

        string? specificVersion = updaterRoot.GetValue("SpecificVersion") as string;
        // A SpecificVersion of "0.0.0" clears the version and forces Latest, regardless of
        // UpdateTo. For example, UpdateTo=SpecificVersion with SpecificVersion=0.0.0 ends up as
        // Latest with no version.
        if (string.Equals(specificVersion, "0.0.0", StringComparison.OrdinalIgnoreCase))
        {
            specificVersion = null;
            updateTarget = UpdateTargetMode.Latest;
        }

        // With the override disabled, the channel and download URLs are never read; scheduling
        // values on their own still produce an Ok result.
        if (!ReadOverrideEnabled(updaterRoot))
        {
            // UpdateToMode and SpecificVersion are not part of this emptiness test. A key holding
            // only UpdateTo therefore still returns NotConfigured.
            if (pollInterval is null &&
                allowedUpdateHours is null &&
                updateOnNextRestart is null &&
                updateNoSoonerThanDays is null &&
                onlyAllowedWhenNoHandlesPresent is null)
            {
                return PolicyReadResult.NotConfigured("machine-policy-override-disabled", "OfflineModeEnabled is false.");
            }

            return PolicyReadResult.Ok(new UpdaterPolicyDefinition(
                PollInterval: pollInterval,
                Channel: null,
                VersionUrl: null,
                MsiUrl: null,
                MsiSha256: null,
                AllowedUpdateHours: allowedUpdateHours,
                UpdateOnNextRestart: updateOnNextRestart,
                UpdateNoSoonerThanDays: updateNoSoonerThanDays,
                OnlyAllowedWhenNoHandlesPresent: onlyAllowedWhenNoHandlesPresent,
                UpdateToMode: updateTarget,
                SpecificVersion: string.IsNullOrWhiteSpace(specificVersion) ? null : specificVersion.Trim(),
                ReleaseTimestampUtc: null));
        }

        // The type pattern rejects a non-string registry value as well as a missing or blank one.
        if (updaterRoot.GetValue("SelectedChannel") is not string selectedChannelRaw ||
            string.IsNullOrWhiteSpace(selectedChannelRaw))
        {
            return PolicyReadResult.Fail("machine-policy-channel-missing", "SelectedChannel is missing.");
        }

        // The match is case-insensitive and done on trimmed text. Enum.TryParse also accepts
        // numeric text. The parsed member's name, not the raw text, then forms the subkey path.
        if (!Enum.TryParse<UpdateChannel>(selectedChannelRaw.Trim(), ignoreCase: true, out UpdateChannel selectedChannel))
        {
            return PolicyReadResult.Fail("machine-policy-channel-invalid", $"SelectedChannel '{selectedChannelRaw}' is invalid.");
        }

        using IRegistryKeyHandle? channelKey = updaterRoot.OpenSubKey($@"Channels\{selectedChannel}");
        // Unlike a missing root key, a missing channel subkey is a failure, because the override
        // is enabled and has no URLs without it.
        if (channelKey is null)
        {
            return PolicyReadResult.Fail("machine-policy-channel-key-missing", $"Channel key 'Channels\\{selectedChannel}' is missing.");
        }

        // VersionUrl and MsiUrl are required; each must be a non-blank string, or the read fails
        // for the selected channel.
        if (channelKey.GetValue("VersionUrl") is not string versionUrl || string.IsNullOrWhiteSpace(versionUrl))
        {
            return PolicyReadResult.Fail("machine-policy-version-url-missing", $"VersionUrl missing for channel '{selectedChannel}'.");
        }

        if (channelKey.GetValue("MsiUrl") is not string msiUrl || string.IsNullOrWhiteSpace(msiUrl))
        {
            return PolicyReadResult.Fail("machine-policy-msi-url-missing", $"MsiUrl missing for channel '{selectedChannel}'.");
        }

        // These optional values become null in the result when they are non-string or blank, and
        // are trimmed otherwise.
        string? msiSha256 = channelKey.GetValue("MsiSha256") as string;
        string? versionUrlX64 = channelKey.GetValue("VersionUrlX64") as string;
        string? versionUrlArm64 = channelKey.GetValue("VersionUrlArm64") as string;
        string? msiUrlX64 = channelKey.GetValue("MsiUrlX64") as string;
        string? msiUrlArm64 = channelKey.GetValue("MsiUrlArm64") as string;

        // Only this branch fills Channel, the base URLs and the architecture-specific URLs.
        // ReleaseTimestampUtc is null on both Ok paths.
        return PolicyReadResult.Ok(new UpdaterPolicyDefinition(
            PollInterval: pollInterval,
            Channel: selectedChannel,
            VersionUrl: versionUrl.Trim(),
            MsiUrl: msiUrl.Trim(),
            MsiSha256: string.IsNullOrWhiteSpace(msiSha256) ? null : msiSha256.Trim(),
            AllowedUpdateHours: allowedUpdateHours,
            UpdateOnNextRestart: updateOnNextRestart,
            UpdateNoSoonerThanDays: updateNoSoonerThanDays,
            OnlyAllowedWhenNoHandlesPresent: onlyAllowedWhenNoHandlesPresent,
            UpdateToMode: updateTarget,
            SpecificVersion: string.IsNullOrWhiteSpace(specificVersion) ? null : specificVersion.Trim(),
            ReleaseTimestampUtc: null,
            VersionUrlX64: string.IsNullOrWhiteSpace(versionUrlX64) ? null : versionUrlX64.Trim(),
            VersionUrlArm64: string.IsNullOrWhiteSpace(versionUrlArm64) ? null : versionUrlArm64.Trim(),
            MsiUrlX64: string.IsNullOrWhiteSpace(msiUrlX64) ? null : msiUrlX64.Trim(),
            MsiUrlArm64: string.IsNullOrWhiteSpace(msiUrlArm64) ? null : msiUrlArm64.Trim()));
    }

    /// <summary>
    /// Accepts an int, a long within int range, or a decimal string. For example, "30" gives a
    /// 30-minute TimeSpan, while 0, -5, "abc" or an out-of-range long set the error. An absent
    /// value is not an error.
    /// </summary>
    private static TimeSpan? ReadPollInterval(IRegistryKeyHandle updaterRoot, out string? error)
    {
        error = null;

        object? raw = updaterRoot.GetValue("PollIntervalMinutes");
        if (raw is null)
        {
            return null;
        }

        int? minutes = raw switch
        {
            int intValue => intValue,
            long longValue when longValue is >= int.MinValue and <= int.MaxValue => (int)longValue,
            string stringValue when int.TryParse(stringValue, out int parsed) => parsed,
            _ => null
        };

        if (minutes is null || minutes.Value <= 0)
        {
            error = "PollIntervalMinutes must be a positive integer.";
            return null;
        }

        return TimeSpan.FromMinutes(minutes.Value);
    }

    /// <summary>
    /// Any unrecognised type or unparseable string counts as disabled rather than as an error.
    /// bool.TryParse is tried before int, so both "true" and "1" enable the override.
    /// </summary>
    private static bool ReadOverrideEnabled(IRegistryKeyHandle updaterRoot)
    {
        object? raw = updaterRoot.GetValue("OfflineModeEnabled");
        if (raw is null)
        {
            return false;
        }

        return raw switch
        {
            int intValue => intValue != 0,
            long longValue => longValue != 0,
            string stringValue when bool.TryParse(stringValue, out bool parsedBool) => parsedBool,
            string stringValue when int.TryParse(stringValue, out int parsedInt) => parsedInt != 0,
            _ => false
        };
    }

    /// <summary>
    /// Only whitespace is handled here; the text is passed on trimmed, and its format is not
    /// checked.
    /// </summary>
    private static string? ReadAllowedUpdateHours(IRegistryKeyHandle updaterRoot)
    {
        string? raw = updaterRoot.GetValue("AllowedUpdateHours") as string;
        return string.IsNullOrWhiteSpace(raw)
            ? null
            : raw.Trim();
    }

    /// <summary>
    /// Accepts int or long (non-zero is true), bool, "true"/"false", or an integer string. For
    /// example, "2" gives true and "yes" sets the error.
    /// </summary>
    private static bool? ReadOptionalBoolean(IRegistryKeyHandle updaterRoot, string valueName, out string? error)
    {
        error = null;
        object? raw = updaterRoot.GetValue(valueName);
        if (raw is null)
        {
            return null;
        }

        // The failure arm calls a helper because an out parameter cannot be assigned directly
        // inside a switch-expression arm.
        return raw switch
        {
            int intValue => intValue != 0,
            long longValue => longValue != 0,
            bool boolValue => boolValue,
            string stringValue when bool.TryParse(stringValue, out bool parsedBool) => parsedBool,
            string stringValue when int.TryParse(stringValue, out int parsedInt) => parsedInt != 0,
            _ => ParseBooleanFailure(valueName, raw, out error)
        };
    }

    /// <summary>
    /// Same shape as ReadOptionalBoolean; a long outside int range falls to the failure arm rather
    /// than being truncated.
    /// </summary>
    private static int? ReadOptionalInt(IRegistryKeyHandle updaterRoot, string valueName, out string? error)
    {
        error = null;
        object? raw = updaterRoot.GetValue(valueName);
        if (raw is null)
        {
            return null;
        }

        return raw switch
        {
            int intValue => intValue,
            long longValue when longValue is >= int.MinValue and <= int.MaxValue => (int)longValue,
            string stringValue when int.TryParse(stringValue, out int parsedInt) => parsedInt,
            _ => ParseIntFailure(valueName, raw, out error)
        };
    }

    /// <summary>
    /// Returns null so the call fits the nullable arm type; the message embeds the raw value as
    /// formatted by its ToString.
    /// </summary>
    private static bool? ParseBooleanFailure(string valueName, object? rawValue, out string? error)
    {
        error = $"{valueName} value '{rawValue}' is invalid.";
        return null;
    }

    private static int? ParseIntFailure(string valueName, object? rawValue, out string? error)
    {
        error = $"{valueName} value '{rawValue}' must be an integer.";
        return null;
    }

    private static UpdateTargetMode? ReadOptionalUpdateTargetMode(IRegistryKeyHandle updaterRoot, out string? error)
    {
        error = null;
        object? raw = updaterRoot.GetValue("UpdateTo");
        if (raw is null)
        {
            return null;
        }

        if (raw is not string stringValue || string.IsNullOrWhiteSpace(stringValue))
        {
            error = "UpdateTo must be a string value.";
            return null;
        }

        // Lowercases the text and drops every character that is not a letter or digit. "Specific
        // Version", "specific-version" and "SPECIFIC_VERSION" all become "specificversion", and "
        // Latest " becomes "latest".
        string normalized = new string(stringValue.Trim().ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
        return normalized switch
        {
            "latest" => UpdateTargetMode.Latest,
            "specificversion" or "specific" => UpdateTargetMode.SpecificVersion,
            _ => ReadInvalidUpdateTarget(stringValue, out error)
        };
    }

    /// <summary>
    /// The message quotes the text as stored, not the normalized form.
    /// </summary>
    private static UpdateTargetMode? ReadInvalidUpdateTarget(string rawValue, out string? error)
    {
        error = $"UpdateTo value '{rawValue}' is invalid.";
        return null;
    }
}
