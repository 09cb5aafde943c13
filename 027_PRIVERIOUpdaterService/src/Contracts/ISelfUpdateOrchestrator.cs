/*
 * Contract that runs a self-update plan asynchronously, can be cancelled, and returns an execution
 * result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ISelfUpdateOrchestrator
{
    Task<SelfUpdateExecutionResult> ExecuteAsync(SelfUpdatePlan plan, CancellationToken cancellationToken);
}
