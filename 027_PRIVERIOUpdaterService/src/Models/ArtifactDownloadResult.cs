/*
 * Outcome of an artifact download, created through the two factories rather than the constructor.
 * Success is true only for the Downloaded status, and a failure may still carry a destination
 * path.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record ArtifactDownloadResult(
    ArtifactDownloadStatus Status,
    string Code,
    string Reason,
    string? DestinationPath)
{
    public bool Success => Status == ArtifactDownloadStatus.Downloaded;

    public static ArtifactDownloadResult Downloaded(string destinationPath) =>
        new(ArtifactDownloadStatus.Downloaded, "artifact-download-succeeded",
            "Artifact downloaded successfully.", destinationPath);

    /// <summary>
    /// Failures take a caller-supplied code and reason. The path defaults to null when no file
    /// location is known.
    /// </summary>
    public static ArtifactDownloadResult Fail(string code, string reason, string? destinationPath = null) =>
        new(ArtifactDownloadStatus.Failed, code, reason, destinationPath);
}
