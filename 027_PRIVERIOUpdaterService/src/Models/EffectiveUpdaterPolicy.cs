/*
 * Bundles a poll interval, update source and scheduling policy into one immutable value.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record EffectiveUpdaterPolicy(
    TimeSpan PollInterval,
    ChannelUpdateSource UpdateSource,
    UpdaterSchedulingPolicy SchedulingPolicy);
