/*
 * Declares a two-step downgrade contract: Decide compares the active version string with a target
 * version, and ExecuteAsync then acts on that decision using the active product code and an
 * artifact path.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IDowngradeOrchestrator
{
    DowngradeDecision Decide(string activeVersion, System.Version targetVersion);

    Task<DowngradeOrchestrationResult> ExecuteAsync(
        DowngradeDecision decision,
        string activeProductCode,
        string artifactPath,
        CancellationToken cancellationToken);
}
