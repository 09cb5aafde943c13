/*
 * Declares asynchronous self-update hook execution for a given stage and plan.
 */
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ISelfUpdateHookRunner
{
    Task<SelfUpdateHookResult> RunAsync(SelfUpdateHookStage stage, SelfUpdatePlan plan, CancellationToken cancellationToken);
}
