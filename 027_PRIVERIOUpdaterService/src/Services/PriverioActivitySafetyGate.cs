/*
 * Reports whether PRIVERIO processes are running by matching each process's executable path
 * against folder-prefix rules. When no rules are passed, defaults are rebuilt from the registry on
 * each call: one per registered version's WPF executable folder, plus the legacy install root.
 * Each named process is matched at most once, and the matches are returned with a readable
 * summary.
 */
using System.Collections.Generic;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Updater.Service.Contracts;
using System.Runtime.Versioning;
using System;
using System.Linq;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;


[SupportedOSPlatform("windows")]
public sealed class PriverioActivitySafetyGate : IPriverioActivitySafetyGate
{
    /// <summary>
    /// Always appended to the default rules, so the default list is never empty.
    /// </summary>
    public const string LegacyInstallRootPath = @"C:\Program Files\WELTERIA Cloud\Cloud Drive Mapper";

    private readonly ILog _log;
    private readonly IProcessSnapshotProvider _processSnapshotProvider;
    private readonly IRegistryVersionStore _registryVersionStore;

    public PriverioActivitySafetyGate(ILog log, IProcessSnapshotProvider processSnapshotProvider, IRegistryVersionStore registryVersionStore)
    {
        _log = log;
        _processSnapshotProvider = processSnapshotProvider;
        _registryVersionStore = registryVersionStore;
    }

    public PriverioActivityCheckResult CheckActivity(IReadOnlyList<PriverioProcessRule>? rules = null)
    {
        // A null or empty list both select the registry-built defaults.
        var effectiveRules = rules is { Count: > 0 } ? rules : CreateDefaultRules();
        var snapshots = _processSnapshotProvider.GetSnapshots();
        var matches = new List<ActiveProcessMatch>();

        foreach (var snapshot in snapshots)
        {
            if (string.IsNullOrWhiteSpace(snapshot.ProcessName))
            {
                continue;
            }

            foreach (var rule in effectiveRules)
            {
                // A rule with a blank prefix matches every named process.
                if (PathConstraintMatches(snapshot.ExecutablePath, rule.ExecutablePathPrefix))
                {
                    matches.Add(new ActiveProcessMatch(
                        rule.RuleName,
                        snapshot.ProcessId,
                        snapshot.ProcessName,
                        snapshot.SessionId,
                        snapshot.ExecutablePath));
                    // The first matching rule wins, so a process is recorded once even when
                    // several rule folders contain it.
                    break;
                }
            }
        }

        if (matches.Count == 0)
        {
            return PriverioActivityCheckResult.Inactive(
                "no-priverio-processes-detected",
                "No matching PRIVERIO process was detected across sessions.");
        }

        // Summary looks like "app[pid=12,session=1], app[pid=40,session=2]".
        var summary = string.Join(", ", matches.Select(m =>
            $"{m.ProcessName}[pid={m.ProcessId},session={m.SessionId}]"));

        return PriverioActivityCheckResult.Active(
            "priverio-processes-active",
            $"Detected active PRIVERIO process(es): {summary}.",
            matches);
    }

    // Build one rule per registered version's install folder (derived from its WPF executable path),
    // plus one rule for the legacy install location.
    private IReadOnlyList<PriverioProcessRule> CreateDefaultRules()
    {
        var registered = _registryVersionStore.GetInstalledVersions();
        var rules = new List<PriverioProcessRule>();

        foreach (var version in registered)
        {
            var wpfPath = _registryVersionStore.GetVersionWpfPath(version);
            if (string.IsNullOrWhiteSpace(wpfPath))
            {
                _log.WriteWarning($"[Priverio default rules] Cannot determine install directory for version {version} — " +
                                  $"no WPF path in registry. Skipping.");
                continue;
            }

            // E.g. "C:\App\2.1\app.exe" yields the rule folder "C:\App\2.1".
            var dir = System.IO.Path.GetDirectoryName(wpfPath);
            if (string.IsNullOrWhiteSpace(dir))
            {
                _log.WriteWarning($"[Priverio default rules] Could not derive install directory from WPF path " +
                                  $"'{wpfPath}'. Skipping.");
                continue;
            }

            rules.Add(new PriverioProcessRule($"{version} exe", dir));
        }

        rules.Add(new PriverioProcessRule("Legacy exe", LegacyInstallRootPath));
        return rules;
    }

    /// <summary>
    /// Matches the folder itself or anything under it: "C:\App" matches "C:\App\a.exe" but not
    /// "C:\AppData\a.exe", because the separator is required after the prefix.
    /// </summary>
    private static bool PathConstraintMatches(string executablePath, string executablePathPrefix)
    {
        if (string.IsNullOrWhiteSpace(executablePathPrefix))
        {
            return true;
        }

        if (string.IsNullOrWhiteSpace(executablePath))
        {
            return false;
        }

        try
        {
            var normalizedPath = NormalizePath(executablePath);
            var normalizedPrefix = NormalizePath(executablePathPrefix);

            return normalizedPath.Equals(normalizedPrefix, StringComparison.OrdinalIgnoreCase)
                || normalizedPath.StartsWith(normalizedPrefix + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Trims the name and drops one trailing ".exe" in any case, e.g. " app.EXE " becomes "app".
    /// </summary>
    private static string NormalizeProcessName(string processName)
    {
        var normalized = processName.Trim();
        if (normalized.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
        {
            normalized = normalized[..^4];
        }

        return normalized;
    }

    /// <summary>
    /// Resolves relative segments and drops trailing separators, so "C:\App\" and "C:\App\x\..\"
    /// both compare as "C:\App".
    /// </summary>
    private static string NormalizePath(string path)
    {
        var normalized = System.IO.Path.GetFullPath(path)
            .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);

        return normalized;
    }
}
