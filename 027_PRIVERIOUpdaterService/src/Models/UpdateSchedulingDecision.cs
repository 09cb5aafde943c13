/*
 * Holds the outcome of a scheduling check as a status, a code and a reason, built through the
 * Allow or Defer factories.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record UpdateSchedulingDecision(
    UpdateSchedulingDecisionStatus Status,
    string Code,
    string Reason)
{
    /// <summary>
    /// True only for the Allowed status; Deferred and any other status give false.
    /// </summary>
    public bool IsAllowed => Status == UpdateSchedulingDecisionStatus.Allowed;

    public static UpdateSchedulingDecision Allow(string code, string reason)
    {
        return new UpdateSchedulingDecision(UpdateSchedulingDecisionStatus.Allowed, code, reason);
    }

    public static UpdateSchedulingDecision Defer(string code, string reason)
    {
        return new UpdateSchedulingDecision(UpdateSchedulingDecisionStatus.Deferred, code, reason);
    }
}
