/*
 * Contract that produces a scheduling decision from a policy, the updater state and a candidate
 * version, with the current UTC time passed in by the caller rather than read from a clock.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IUpdateSchedulingEvaluator
{
    UpdateSchedulingDecision Evaluate(
        UpdaterSchedulingPolicy policy,
        UpdaterState state,
        System.Version candidateVersion,
        DateTimeOffset nowUtc);
}
