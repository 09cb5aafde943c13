using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

// Thin adapter over Thread.Sleep / Task.Delay so callers can be tested with a virtual clock.
internal sealed class Delayer : IDelayer
{
    /// <summary>
    /// Sleep blocks the calling thread; DelayAsync does not.
    /// </summary>
    public void Sleep(TimeSpan delay) => Thread.Sleep(delay);
    public Task DelayAsync(TimeSpan delay) => Task.Delay(delay);
}
