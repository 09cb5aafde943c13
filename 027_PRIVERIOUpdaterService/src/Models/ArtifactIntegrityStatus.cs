/*
 * Artifact integrity check outcome with exactly two values: Verified or Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum ArtifactIntegrityStatus
{
    Verified,
    Failed
}
