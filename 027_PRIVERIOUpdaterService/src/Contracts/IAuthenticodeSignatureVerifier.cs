/*
 * Declares an Authenticode signature check of a file on disk.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IAuthenticodeSignatureVerifier
{
    ArtifactSignatureResult Verify(string filePath);
}
