using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// When more than one version is installed, waits out the air gap from the first detection, then
/// uninstalls each non-primary version that no process runs from, by its MSI product code.
/// </summary>
public sealed class SxSOverwatchOrchestrator : ISxSOverwatchOrchestrator
{
    private readonly ILog _log;
    private readonly IRegistryVersionStore _registryVersionStore;
    private readonly IPriverioActivitySafetyGate _priverioActivitySafetyGate;
    private readonly ILegacyUninstallCommandRunner _uninstallCommandRunner;
    private readonly TimeSpan _airGap;

    public SxSOverwatchOrchestrator(
        ILog log,
        IRegistryVersionStore registryVersionStore,
        IPriverioActivitySafetyGate priverioActivitySafetyGate,
        ILegacyUninstallCommandRunner uninstallCommandRunner,
        UpdaterOptions options)
    {
        _log = log;
        _registryVersionStore = registryVersionStore;
        _priverioActivitySafetyGate = priverioActivitySafetyGate;
        _uninstallCommandRunner = uninstallCommandRunner;
        _airGap = options.SxSUninstallAirGapDuration;
    }

    public SxSOverwatchResult RunOverwatchTick(UpdaterState state)
    {
        var installedVersions = _registryVersionStore.GetInstalledVersions();
        // With one install or none, SxS mode ends and the first-detection time is cleared, so a
        // later SxS episode waits the full air gap again.
        if (installedVersions.Count <= 1)
        {
            state.SxSFirstDetectedUtc = null;
            return SxSOverwatchResult.NotInSxSMode();
        }

        // Without a parsable primary version no install can be judged old. The first-detection
        // time is neither set nor cleared.
        if (!System.Version.TryParse(_registryVersionStore.GetActiveVersion(), out var primaryVersion))
        {
            return SxSOverwatchResult.NoPrimaryVersion();
        }

        var nowUtc = DateTimeOffset.UtcNow;
        // This is set only on the first SxS tick and the gap counts from it. Detected at T with a
        // 2-hour gap, uninstalling starts on the first tick at or after T + 2h.
        state.SxSFirstDetectedUtc ??= nowUtc;
        if (nowUtc < state.SxSFirstDetectedUtc.Value + _airGap)
        {
            return SxSOverwatchResult.AirGapPending(state.SxSFirstDetectedUtc.Value, _airGap);
        }

        var statuses = new List<SxSOldVersionStatus>();
        // Version compares by component, so 1.2 and 1.2.0 are different versions and 1.2.0 would
        // count as old next to a primary of 1.2.
        foreach (var version in installedVersions.Where(v => v != primaryVersion))
        {
            statuses.Add(ProcessOldVersion(version));
        }

        _log.WriteInfo("[SxS Overwatch] " + string.Join(", ", statuses.Select(s => s.Version + "=" + s.Status)));

        // An uninstall attempt outranks in-use, which outranks a list where every version was
        // skipped.
        if (statuses.Any(s => s.Status is "uninstalled" or "uninstall-failed"))
        {
            return SxSOverwatchResult.UninstallAttempted(statuses);
        }

        if (statuses.Any(s => s.Status == "in-use"))
        {
            return SxSOverwatchResult.OldVersionsInUse(statuses);
        }

        // This is also reached when every entry was skipped, or when no installed version differs
        // from the primary.
        return SxSOverwatchResult.NoActionNeeded(statuses);
    }

    private SxSOldVersionStatus ProcessOldVersion(System.Version version)
    {
        var versionText = version.ToString();
        var productCode = _registryVersionStore.GetVersionProductCode(version);
        if (string.IsNullOrWhiteSpace(productCode))
        {
            return SxSOldVersionStatus.Skipped(versionText, $"No product code is registered for version {versionText}.");
        }

        // Without its install folder the version cannot be checked for running processes, so it
        // is left alone.
        var installDirectory = Path.GetDirectoryName(_registryVersionStore.GetVersionWpfPath(version) ?? string.Empty);
        if (string.IsNullOrWhiteSpace(installDirectory))
        {
            return SxSOldVersionStatus.Skipped(versionText, $"No install folder is registered for version {versionText}.");
        }

        // The rule matches processes running from the version's install folder. Any match leaves
        // the version installed.
        var activity = _priverioActivitySafetyGate.CheckActivity([new PriverioProcessRule($"{versionText} exe", installDirectory)]);
        if (activity.IsActive)
        {
            return SxSOldVersionStatus.InUse(versionText, activity.Matches);
        }

        // Quotes are doubled so the product code stays one quoted argument to msiexec.
        var escapedProductCode = productCode.Trim().Replace("\"", "\"\"", StringComparison.Ordinal);
        var result = _uninstallCommandRunner.Run(new LegacyUninstallCommand(
            "msiexec.exe",
            $"/x \"{escapedProductCode}\" /qn /norestart",
            IsMsiCommand: true));

        return result.Success
            ? SxSOldVersionStatus.Uninstalled(versionText)
            : SxSOldVersionStatus.UninstallFailed(versionText, $"{result.Code}: {result.Reason}");
    }
}
