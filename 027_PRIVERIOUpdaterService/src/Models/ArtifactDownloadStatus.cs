/*
 * Artifact download outcome with exactly two values: Downloaded or Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum ArtifactDownloadStatus
{
    Downloaded,
    Failed
}
