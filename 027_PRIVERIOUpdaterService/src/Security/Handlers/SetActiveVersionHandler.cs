using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Security;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Security.Handlers;

/// <summary>
/// Makes an installed version the active one and saves the version it replaces in the rollback
/// marker, which RollbackVersionHandler reads to step back once.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class SetActiveVersionHandler : ICommandHandler
{
    /// <summary>
    /// Separates version and product code in the marker, e.g. "1.2.3.4|{GUID}".
    /// </summary>
    private const char MarkerSeparator = '|';

    private readonly IRegistryVersionStore _registryVersionStore;
    private readonly IStateStore _stateStore;
    private readonly ILog _log;

    public string CommandName => "SetActiveVersion";

    public SetActiveVersionHandler(
        IRegistryVersionStore registryVersionStore,
        IStateStore stateStore,
        ILog log)
    {
        _registryVersionStore = registryVersionStore;
        _stateStore = stateStore;
        _log = log;
    }

    public CommandResult Handle(CommandRequest request)
    {
        try
        {
            if (!System.Version.TryParse(request.Version, out var targetVersion))
            {
                return CommandResult.Fail($"Requested version '{request.Version}' is not a valid version string.");
            }

            // Only a version the registry lists as installed can become active.
            if (!_registryVersionStore.GetInstalledVersions().Contains(targetVersion))
            {
                return CommandResult.Fail($"Version {targetVersion} is not installed.");
            }

            var state = _stateStore.Read();
            if (string.Equals(state.ActiveVersion, targetVersion.ToString(), StringComparison.Ordinal))
            {
                return CommandResult.Ok($"Version {targetVersion} is already active.");
            }

            // The marker keeps the version being left, so one rollback can restore it.
            if (!string.IsNullOrEmpty(state.ActiveVersion))
            {
                state.RollbackMarker = state.ActiveVersion + MarkerSeparator + state.ActiveProductCode;
            }

            state.ActiveVersion = targetVersion.ToString();
            state.ActiveProductCode = _registryVersionStore.GetVersionProductCode(targetVersion) ?? string.Empty;

            var payloadPath = _registryVersionStore.GetVersionWpfPath(targetVersion);
            if (!string.IsNullOrEmpty(payloadPath) && File.Exists(payloadPath))
            {
                using var stream = File.OpenRead(payloadPath);
                state.ActivePayloadHash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(stream)).ToLowerInvariant();
            }
            else
            {
                state.ActivePayloadHash = null;
            }

            _stateStore.Write(state);
            _log.WriteInfo($"Active version set to {targetVersion}.");
            return CommandResult.Ok("OK");
        }
        catch (Exception ex)
        {
            _log.WriteError($"SetActiveVersion failed: {ex.Message}");
            return CommandResult.Fail($"SetActiveVersion failed: {ex.Message}");
        }
    }

    /// <summary>
    /// Splits a marker written by this handler into its version and product code; a marker without
    /// a separator is a bare version with an empty product code.
    /// </summary>
    public static (string version, string productCode) ParseRollbackMarker(string marker)
    {
        var separatorIndex = marker.IndexOf(MarkerSeparator);
        if (separatorIndex < 0)
        {
            return (marker.Trim(), string.Empty);
        }

        return (marker[..separatorIndex].Trim(), marker[(separatorIndex + 1)..].Trim());
    }
}
