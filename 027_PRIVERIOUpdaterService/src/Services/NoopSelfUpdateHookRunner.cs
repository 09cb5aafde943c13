/*
 * Satisfies the self-update hook contract without doing any work: every stage succeeds at once
 * with an already completed task.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

public sealed class NoopSelfUpdateHookRunner : ISelfUpdateHookRunner
{
    public Task<SelfUpdateHookResult> RunAsync(
        SelfUpdateHookStage stage,
        SelfUpdatePlan plan,
        CancellationToken cancellationToken)
    {
        // The three named stages get their own success code; any other stage value gets the
        // generic one.
        var code = stage switch
        {
            SelfUpdateHookStage.StopService => "self-update-hook-stop-ok",
            SelfUpdateHookStage.ReplacePayload => "self-update-hook-replace-ok",
            SelfUpdateHookStage.RestartService => "self-update-hook-restart-ok",
            _ => "self-update-hook-ok"
        };

        return Task.FromResult(
            SelfUpdateHookResult.Ok(code, $"No-op hook passed for stage '{stage}'."));
    }
}
