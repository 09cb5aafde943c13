/*
 * Artifact staging outcome with exactly two values: Staged or Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum ArtifactStagingStatus
{
    Staged,
    Failed
}
