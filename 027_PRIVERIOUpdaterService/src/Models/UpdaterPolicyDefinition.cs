/*
 * Holds one updater policy as an immutable record with value equality, where every setting is
 * nullable.
 */
using System;

namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// The first four parameters have no default and must always be passed, even as null; the remaining
/// thirteen default to null.
/// </summary>
public sealed record UpdaterPolicyDefinition(
    TimeSpan? PollInterval,
    UpdateChannel? Channel,
    string? VersionUrl,
    string? MsiUrl,
    string? MsiSha256 = null,
    string? AllowedUpdateHours = null,
    bool? UpdateOnNextRestart = null,
    int? UpdateNoSoonerThanDays = null,
    bool? OnlyAllowedWhenNoHandlesPresent = null,
    bool? IsEnabled = null,
    UpdateTargetMode? UpdateToMode = null,
    string? SpecificVersion = null,
    DateTimeOffset? ReleaseTimestampUtc = null,
    string? VersionUrlX64 = null,
    string? VersionUrlArm64 = null,
    string? MsiUrlX64 = null,
    string? MsiUrlArm64 = null
);
