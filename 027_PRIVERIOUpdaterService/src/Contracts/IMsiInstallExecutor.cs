/*
 * Declares asynchronous execution of one MSI install command, bounded by a timeout and a
 * cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IMsiInstallExecutor
{
    Task<MsiInstallExecutionResult> ExecuteAsync(MsiInstallCommand command, TimeSpan timeout, CancellationToken cancellationToken);
}
