/*
 * Declaration order gives the underlying values StopService 0, ReplacePayload 1 and RestartService
 * 2.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum SelfUpdateHookStage
{
    StopService,
    ReplacePayload,
    RestartService
}
