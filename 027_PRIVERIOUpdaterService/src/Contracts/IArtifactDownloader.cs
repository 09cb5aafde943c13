/*
 * Declares the asynchronous download contract: a source URI and a destination file path in, an
 * ArtifactDownloadResult out.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IArtifactDownloader
{
    Task<ArtifactDownloadResult> DownloadAsync(Uri downloadUri, string destinationPath, CancellationToken cancellationToken);
}
