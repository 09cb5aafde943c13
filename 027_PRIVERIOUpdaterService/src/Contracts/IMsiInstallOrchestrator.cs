/*
 * Declares the asynchronous install of an MSI artifact found at a file path.
 */
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IMsiInstallOrchestrator
{
    Task<MsiInstallResult> InstallAsync(string artifactPath, CancellationToken cancellationToken);
}
