/*
 * Scheduling settings; OnlyAllowedWhenNoHandlesPresent is true whenever the caller leaves it out.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record UpdaterSchedulingPolicy(
    string AllowedUpdateHours,
    bool UpdateOnNextRestart,
    int UpdateNoSoonerThanDays,
    bool OnlyAllowedWhenNoHandlesPresent = true);
