/*
 * Contract that synchronously turns an artifact staging result into a self-update plan result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ISelfUpdatePlanEvaluator
{
    SelfUpdatePlanResult Evaluate(ArtifactStagingResult stagingResult);
}
