/*
 * Buffers telemetry events and hands them out in batches through the OnBatchReady callback. Events
 * are sent only while sending is enabled, and only in full batches of BatchSize, unless a forced
 * send flushes a smaller remainder. A forced send comes from FlushAsync or from a timer that
 * restarts on each added event. All of this runs through one shared send task, so at most one loop
 * drains the queue at a time. The list and the flags are guarded by _lockObject. The callback runs
 * outside that lock.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using WELTERIA.PRIVERIO.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Timer = System.Timers.Timer;
using System.Timers;

namespace PRIVERIO.Client.DomainModel.Services
{
    public class TelemetryQueue : ITelemetryQueue
    {
        /// <summary>
        /// Awaited once per batch from the send loop. If it is null, batches are still taken off
        /// the queue and dropped.
        /// </summary>
        public Func<IEnumerable<PriverioTelemetryEvent>, ValueTask>? OnBatchReady { get; set; }

        public int BatchSize { get; set; } = 1;

        /// <summary>
        /// Zero or negative means the timer interval becomes int.MaxValue milliseconds, about 24.8
        /// days, so only FlushAsync forces out a partial batch in practice.
        /// </summary>
        public TimeSpan ReportingPeriod { get; set; } = TimeSpan.Zero;

        private readonly object _lockObject = new object();
        private readonly ILog _logger;
        private readonly Timer _reportTimer;
        private readonly List<PriverioTelemetryEvent> _queue;

        /// <summary>
        /// Accepting events (_queueEnabled) and draining them (_sendingEnabled) are separate, so
        /// events can pile up while sending is off. _forcedSend lets the next pass send fewer than
        /// BatchSize events.
        /// </summary>
        private bool _queueEnabled = true;
        private bool _forcedSend;
        private bool _sendingEnabled;

        /// <summary>
        /// The current drain loop. Callers that find it still running await it instead of starting
        /// a second one.
        /// </summary>
        private Task? _sendTask;

        public TelemetryQueue(ILog logger)
        {
            _logger = new LogWithContext(logger, new LogContext() { Category = "Telemetry" });
            // Single-shot timer. When it elapses it forces the partial batch out once.
            _reportTimer = new Timer() { AutoReset = false };
            _reportTimer.Elapsed += (_, _) =>
            {
                lock (_lockObject)
                {
                    _logger.WriteDebug("TelemetryQueue set forced send by timer");
                    _forcedSend = true;
                }

                // Not awaited, because the timer handler is synchronous. The send runs in the
                // background.
                TryToSendAsync();
            };
            _queue = new List<PriverioTelemetryEvent>();
        }

        public void AddToQueue(PriverioTelemetryEvent priverioTelemetryEvent)
        {
            lock (_lockObject)
            {
                if (_queueEnabled)
                {
                    _queue.Add(priverioTelemetryEvent);
                    // Restarting on every add makes the timer count from the latest event. With a
                    // 30 s period and events at t=0 and t=20, the forced send happens at t=50.
                    _reportTimer.Stop();
                    _reportTimer.Interval = ReportingPeriod.TotalMilliseconds > 0 ? ReportingPeriod.TotalMilliseconds : int.MaxValue;
                    _reportTimer.Start();
                }
                else
                {
                    _logger.WriteTrace("TelemetryQueue will skip event because queue is disabled");
                }
            }

            // Called after the lock is released. If sending is disabled, the loop ends at once and
            // the event waits in the queue.
            TryToSendAsync();
        }

        public void SetQueueEnabled(bool enabled)
        {
            lock (_lockObject)
            {
                if (_queueEnabled != enabled)
                {
                    _logger.WriteDebug($"TelemetryQueue set queue enabled to {enabled}");
                    _queueEnabled = enabled;
                }
            }
        }

        public void SetSendingEnabled(bool enabled)
        {
            lock (_lockObject)
            {
                if (_sendingEnabled != enabled)
                {
                    _logger.WriteDebug($"TelemetryQueue set sending enabled to {enabled}");
                    _sendingEnabled = enabled;
                }

                // Runs even if the flag did not change, so re-enabling or repeating true always
                // starts a drain. Monitor locks are reentrant, so the nested lock in
                // TryToSendAsync and SendAsync does not deadlock.
                if (_sendingEnabled)
                {
                    TryToSendAsync();
                }
            }
        }

        public async Task FlushAsync()
        {
            lock (_lockObject)
            {
                _logger.WriteDebug("TelemetryQueue set forced send by system");
                _forcedSend = true;
            }

            await TryToSendAsync();
        }

        private async Task TryToSendAsync()
        {
            lock (_lockObject)
            {
                // Reuses a running task so concurrent callers share one loop and batches keep
                // their order.
                if (_sendTask == null || _sendTask.IsCompleted)
                {
                    _sendTask = SendAsync();
                }
            }

            // Every caller, including FlushAsync, waits for the whole drain, not just its own
            // events.
            await _sendTask;
        }

        private async Task SendAsync()
        {
            while (true)
            {
                List<PriverioTelemetryEvent> batch = new();

                lock (_lockObject)
                {
                    if (!_sendingEnabled)
                    {
                        break;
                    }

                    // A full batch is sent first. For example, with BatchSize 10 and 25 events,
                    // passes send 10 and 10. The remaining 5 fall to the forced branch or wait.
                    if (_queue.Count >= BatchSize)
                    {
                        batch.AddRange(_queue.Take(BatchSize));
                        _queue.RemoveRange(0, batch.Count);
                    }
                    else if (_queue.Count > 0 && _forcedSend)
                    {
                        // Sends everything left in one batch and clears the force flag, so one
                        // flush forces one partial batch.
                        batch.AddRange(_queue.Take(_queue.Count));
                        _queue.RemoveRange(0, _queue.Count);
                        _forcedSend = false;
                    }
                    else if (_queue.Count == 0)
                    {
                        // An empty queue also clears the force flag, so a stale force does not
                        // flush later events early.
                        _forcedSend = false;
                        break; // Nothing remaining to send
                    }

                    if (batch.Count > 0)
                    {
                        _logger.WriteDebug($"TelemetryQueue plans to send batch with {batch.Count} events ({_queue.Count} events left in queue)");
                    }
                    else
                    {
                        // Reached when events remain below BatchSize and no send is forced. They
                        // stay queued until more arrive or the timer fires.
                        break;
                    }
                }

                // Execute OnBatchReady outside the lock (avoid blocking the calling thread)
                if (batch.Count > 0 && OnBatchReady != null)
                {
                    // After this await the loop takes the lock again and checks _sendingEnabled,
                    // so a callback that disables sending ends the drain.
                    await OnBatchReady(batch);
                }
            }
        }
    }
}
