/*
 * Outcome of launching the self-update bootstrap, with exactly two values: Started or Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum SelfUpdateBootstrapLaunchStatus
{
    Started,
    Failed
}
