using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.States
{
    /// <summary>
    /// Runs one background wait at a time (a pause, a connectivity probe) and reports how it ended
    /// through OnFinished: true when the wait returned true, false when it returned false, failed
    /// or was stopped.
    /// </summary>
    public class TrackerForCondition
    {
        private readonly object _lock = new object();
        private CancellationTokenSource _cancellation;
        private Task _running = Task.CompletedTask;

        public event EventHandler<bool> OnFinished;

        public bool IsRunning
        {
            get
            {
                lock (_lock)
                {
                    return !_running.IsCompleted;
                }
            }
        }

        /// <summary>
        /// Stops a wait already running, then starts the new one on the thread pool. The returned
        /// task completes once the new wait has been started: its condition has run up to its
        /// first pending await.
        /// </summary>
        public async Task Start(Func<CancellationToken, Task<bool>> condition)
        {
            await Stop();

            Task<Task> started;
            lock (_lock)
            {
                var cancellation = new CancellationTokenSource();
                _cancellation = cancellation;
                started = Task.Factory.StartNew(() => Run(condition, cancellation), CancellationToken.None, TaskCreationOptions.DenyChildAttach, TaskScheduler.Default);
                _running = started.Unwrap();
            }

            // Not resumed on the caller's context, so a caller blocking on this task cannot deadlock.
            await started.ConfigureAwait(false);
        }

        /// <summary>
        /// Cancels the running wait and completes once it has ended and OnFinished has been raised.
        /// Does nothing when no wait runs.
        /// </summary>
        public async Task Stop()
        {
            Task running;
            lock (_lock)
            {
                _cancellation?.Cancel();
                running = _running;
            }

            await running;
        }

        private async Task Run(Func<CancellationToken, Task<bool>> condition, CancellationTokenSource cancellation)
        {
            bool result;
            try
            {
                result = await condition(cancellation.Token);
            }
            catch (Exception)
            {
                result = false;
            }

            OnFinished?.Invoke(this, result);
        }
    }
}
