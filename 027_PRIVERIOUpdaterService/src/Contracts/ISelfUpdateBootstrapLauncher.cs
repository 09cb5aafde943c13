/*
 * Declares a synchronous launch of the self-update bootstrap for a plan.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ISelfUpdateBootstrapLauncher
{
    SelfUpdateBootstrapLaunchResult Launch(SelfUpdatePlan plan);
}
