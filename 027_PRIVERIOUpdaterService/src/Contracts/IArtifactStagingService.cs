/*
 * Declares asynchronous staging of one version's artifact from its download URI, which is checked
 * against an expected SHA-256 value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IArtifactStagingService
{
    Task<ArtifactStagingResult> StageAsync(System.Version version, Uri downloadUri, string expectedSha256, CancellationToken cancellationToken);
}
