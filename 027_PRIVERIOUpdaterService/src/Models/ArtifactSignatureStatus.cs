/*
 * Artifact signature outcome with exactly two values, Valid or Invalid, and no third state.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum ArtifactSignatureStatus
{
    Valid,
    Invalid
}
