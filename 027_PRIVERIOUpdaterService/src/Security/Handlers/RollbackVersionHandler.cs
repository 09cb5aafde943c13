/*
 * Rolls the recorded active version back to the one saved in the state's rollback marker. Handle
 * reads the state and splits the marker into a version and a product code. It points the state at
 * them, clears the marker, refreshes the payload hash from the restored version's WPF path in the
 * registry store, and writes the state once at the end. Any exception becomes a failed result, and
 * because the write comes last, a failure before it leaves the stored state unchanged.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Security;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Security.Handlers;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class RollbackVersionHandler : ICommandHandler
{
    private readonly IRegistryVersionStore _registryVersionStore;
    private readonly IStateStore _stateStore;
    private readonly ILog _log;

    public string CommandName => "RollbackVersion";

    public RollbackVersionHandler(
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
            var state = _stateStore.Read();
            var rollback = state.RollbackMarker;
            // An empty marker also covers a second rollback in a row, because a successful run
            // sets the marker to null.
            if (string.IsNullOrEmpty(rollback))
            {
                return CommandResult.Fail("No rollback available.");
            }

            var (previousVersion, previousProductCode) = SetActiveVersionHandler.ParseRollbackMarker(rollback);

            // The version is checked before any field changes, so a malformed marker fails without
            // touching the state.
            if (!System.Version.TryParse(previousVersion, out var restoredVersion)) 
            {
                return CommandResult.Fail($"Stored rollback marker '{previousVersion}' is not a valid version string.");
            }

            // Update state to point back at the previous version
            state.ActiveVersion     = previousVersion;
            state.ActiveProductCode = previousProductCode;
            state.RollbackMarker    = null;

            // Recompute the payload hash for the restored version
            var restoredPayloadPath = _registryVersionStore.GetVersionWpfPath(restoredVersion);
            // Without a readable payload file, the hash is cleared rather than left matching the
            // version being replaced.
            if (!string.IsNullOrEmpty(restoredPayloadPath) && File.Exists(restoredPayloadPath))
            {
                state.ActivePayloadHash = ComputeSha256(restoredPayloadPath);
                _log.WriteInfo($"Computed ActivePayloadHash after rollback to version {previousVersion}.");
            }
            else
            {
                state.ActivePayloadHash = null;
            }

            _stateStore.Write(state);
            _log.WriteInfo($"Rolled back to version {previousVersion}.");
            return CommandResult.Ok("OK");
        }
        catch (Exception ex) 
        {
            _log.WriteError($"RollbackVersion failed: {ex.Message}");
            return CommandResult.Fail($"Rollback failed: {ex.Message}"); 
        }
    }

    // Computes the SHA-256 of the file at filePath and returns it as a lower-case
    // hex string.
    private static string ComputeSha256(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        var hash = System.Security.Cryptography.SHA256.HashData(stream);
        // ToHexString yields upper-case digits, so this returns 64 lower-case characters for the
        // 32-byte digest.
        return Convert.ToHexString(hash).ToLowerInvariant();
    }
}
