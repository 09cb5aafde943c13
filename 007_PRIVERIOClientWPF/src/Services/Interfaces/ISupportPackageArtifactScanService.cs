/*
 * Gathers every artifact file list for a support package into one ArtifactCollectionResult.
 */
using PRIVERIO.Client.WPF.Services.Models;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ISupportPackageArtifactScanService
{
    ArtifactCollectionResult Scan();
}
