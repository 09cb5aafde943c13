using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Streams
{
    /// <summary>
    /// A byte budget per second shared by every stream that uses this limiter, so all transfers in
    /// one direction together stay under MaxBytesPerSecond. A limit of 0 or less means no limit.
    /// </summary>
    public class StreamBandwidthLimiter
    {
        private readonly object _lock = new object();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        /// <summary>
        /// Point in time (clock seconds) up to which the budget is already spent.
        /// </summary>
        private double _busyUntilSeconds;

        public long MaxBytesPerSecond { get; }

        public StreamBandwidthLimiter(long maxBytesPerSecond)
        {
            MaxBytesPerSecond = maxBytesPerSecond;
        }

        /// <summary>
        /// Books the bytes against the budget and waits until the time they take at the limit has
        /// passed. Returns at once when there is no limit.
        /// </summary>
        public async Task WaitForBudgetAsync(long bytes, CancellationToken cancellationToken)
        {
            if (MaxBytesPerSecond <= 0 || bytes <= 0)
            {
                return;
            }

            double waitSeconds;
            lock (_lock)
            {
                var now = _clock.Elapsed.TotalSeconds;
                var start = Math.Max(now, _busyUntilSeconds);
                _busyUntilSeconds = start + (double)bytes / MaxBytesPerSecond;
                waitSeconds = _busyUntilSeconds - now;
            }

            if (waitSeconds > 0)
            {
                await Task.Delay(TimeSpan.FromSeconds(waitSeconds), cancellationToken);
            }
        }
    }
}
