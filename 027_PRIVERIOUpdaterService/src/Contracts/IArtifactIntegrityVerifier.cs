/*
 * Declares the check of a file against an expected SHA-256 value.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IArtifactIntegrityVerifier
{
    ArtifactIntegrityResult Verify(string filePath, string expectedSha256);
}
