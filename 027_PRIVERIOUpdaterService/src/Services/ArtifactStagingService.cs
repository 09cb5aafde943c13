/*
 * Stages an update artifact under a per-version folder below a configured root, and returns a
 * staged or failed result with the paths and hash. StageAsync builds the target path and creates
 * the folder. It then reuses an existing file if it still passes verification, and otherwise
 * deletes it and downloads a new copy. A fresh download is verified with the same expected hash.
 * When download or verification fails, the file is deleted, so a failed run leaves no artifact
 * behind. If that deletion itself fails, its cleanup code is returned in place of the original
 * failure.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class ArtifactStagingService : IArtifactStagingService
{
    private readonly IArtifactDownloader _artifactDownloader;
    private readonly IArtifactIntegrityVerifier _artifactIntegrityVerifier;
    private readonly string _stagingRootPath;

    public ArtifactStagingService(
        IArtifactDownloader artifactDownloader,
        IArtifactIntegrityVerifier artifactIntegrityVerifier,
        UpdaterOptions options)
    {
        _artifactDownloader = artifactDownloader;
        _artifactIntegrityVerifier = artifactIntegrityVerifier;
        _stagingRootPath = options.ArtifactStagingRootPath;
    }

    /// <summary>
    /// The steps run in order: create the directory, check any existing file, download, then
    /// verify. Each failure returns immediately with the staging directory and, once known, the
    /// artifact path.
    /// </summary>
    public async Task<ArtifactStagingResult> StageAsync(
        System.Version version,
        Uri downloadUri,
        string? expectedSha256,
        CancellationToken cancellationToken)
    {
        if (version is null)
        {
            return ArtifactStagingResult.Fail(
                "artifact-stage-version-missing",
                "Artifact version is missing.",
                string.Empty);
        }

        if (string.IsNullOrWhiteSpace(_stagingRootPath))
        {
            return ArtifactStagingResult.Fail(
                "artifact-stage-root-missing",
                "Artifact staging root path is not configured.",
                string.Empty);
        }

        // For example, root "C:\Staging", version 1.2.3 and a URI ending in "/setup.exe" give
        // "C:\Staging\1.2.3\payload.exe".
        var stagingDirectory = Path.Combine(_stagingRootPath, version.ToString());
        var artifactPath = Path.Combine(stagingDirectory, ResolveArtifactFileName(downloadUri));
        var ensureDirectoryResult = EnsureStagingDirectory(stagingDirectory, artifactPath);
        if (ensureDirectoryResult is not null)
        {
            return ensureDirectoryResult;
        }

        // A file that is already present is verified against the current expected hash, so a file
        // staged earlier with another hash or a bad signature is not reused.
        if (File.Exists(artifactPath))
        {
            var existingArtifactResult = _artifactIntegrityVerifier.Verify(artifactPath, expectedSha256);
            if (existingArtifactResult.Success && existingArtifactResult.ComputedSha256 is not null)
            {
                return ArtifactStagingResult.Staged(
                    "artifact-stage-existing-verified",
                    "Existing staged artifact is valid.",
                    stagingDirectory,
                    artifactPath,
                    existingArtifactResult.ComputedSha256);
            }

            // An existing file that fails verification is removed so the download below starts
            // from an empty path.
            var cleanupResult = DeleteArtifact(artifactPath, "artifact-stage-existing-cleanup-failed", stagingDirectory);
            if (cleanupResult is not null)
            {
                return cleanupResult;
            }
        }

        var downloadResult = await _artifactDownloader.DownloadAsync(downloadUri, artifactPath, cancellationToken)
            .ConfigureAwait(false);
        if (!downloadResult.Success)
        {
            // The downloader can leave a partial file after a write failure, so any file left at
            // this path is removed before the failure is reported.
            if (File.Exists(artifactPath))
            {
                var cleanupResult = DeleteArtifact(
                    artifactPath,
                    "artifact-stage-download-artifact-cleanup-failed",
                    stagingDirectory);
                if (cleanupResult is not null)
                {
                    return cleanupResult;
                }
            }

            return ArtifactStagingResult.Fail(
                "artifact-stage-download-failed",
                $"{downloadResult.Code}: {downloadResult.Reason}",
                stagingDirectory,
                artifactPath);
        }

        // A new download gets the same checksum, signature and publisher checks as a reused file.
        var verifyResult = _artifactIntegrityVerifier.Verify(artifactPath, expectedSha256);
        if (!verifyResult.Success || verifyResult.ComputedSha256 is null)
        {
            var cleanupResult = DeleteArtifact(artifactPath, "artifact-stage-invalid-artifact-cleanup-failed", stagingDirectory);
            if (cleanupResult is not null)
            {
                return cleanupResult;
            }

            return ArtifactStagingResult.Fail(
                "artifact-stage-integrity-failed",
                $"{verifyResult.Code}: {verifyResult.Reason}",
                stagingDirectory,
                artifactPath,
                verifyResult.ComputedSha256);
        }

        return ArtifactStagingResult.Staged(
            "artifact-stage-succeeded",
            "Artifact downloaded and verified successfully.",
            stagingDirectory,
            artifactPath,
            verifyResult.ComputedSha256);
    }

    /// <summary>
    /// Returns null when the directory exists or was created, and a Fail result for access or I/O
    /// errors; callers continue only on null.
    /// </summary>
    private static ArtifactStagingResult? EnsureStagingDirectory(string stagingDirectory, string artifactPath)
    {
        try
        {
            Directory.CreateDirectory(stagingDirectory);
            return null;
        }
        catch (UnauthorizedAccessException exception)
        {
            return ArtifactStagingResult.Fail(
                "artifact-stage-directory-access-denied",
                $"Unable to access staging directory '{stagingDirectory}': {exception.Message}",
                stagingDirectory,
                artifactPath);
        }
        catch (IOException exception)
        {
            return ArtifactStagingResult.Fail(
                "artifact-stage-directory-io-failure",
                $"Unable to create staging directory '{stagingDirectory}': {exception.Message}",
                stagingDirectory,
                artifactPath);
        }
    }

    /// <summary>
    /// Returns null on success, so callers can chain cleanup and return early; the given code tells
    /// callers which stage the cleanup failed in.
    /// </summary>
    private static ArtifactStagingResult? DeleteArtifact(
        string artifactPath,
        string code,
        string stagingDirectory)
    {
        try
        {
            File.Delete(artifactPath);
            return null;
        }
        catch (UnauthorizedAccessException exception)
        {
            return ArtifactStagingResult.Fail(
                code,
                $"Unable to remove invalid artifact '{artifactPath}': {exception.Message}",
                stagingDirectory,
                artifactPath);
        }
        catch (IOException exception)
        {
            return ArtifactStagingResult.Fail(
                code,
                $"Unable to remove invalid artifact '{artifactPath}': {exception.Message}",
                stagingDirectory,
                artifactPath);
        }
    }

    /// <summary>
    /// Only the extension of the URI path is kept, because AbsolutePath excludes the query.
    /// "/dl/app.exe?x=1" becomes "payload.exe", and a path with no extension becomes "payload.msi".
    /// </summary>
    private static string ResolveArtifactFileName(Uri downloadUri)
    {
        var extension = Path.GetExtension(downloadUri.AbsolutePath);
        if (string.IsNullOrWhiteSpace(extension))
        {
            extension = ".msi";
        }

        return $"payload{extension}";
    }
}
