/*
 * Scheduling outcome with two values; Allowed is declared first, so it is zero and the default.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum UpdateSchedulingDecisionStatus
{
    Allowed,
    Deferred
}
