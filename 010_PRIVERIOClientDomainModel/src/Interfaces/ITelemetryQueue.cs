/*
 * Buffers telemetry events and hands them out in batches through the OnBatchReady callback, with
 * batch size and reporting period both settable. Queuing and sending are switched on and off
 * separately, and FlushAsync is the explicit flush.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PRIVERIO.Client.DomainModel.Models;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface ITelemetryQueue
    {
        int BatchSize { get; set; }
        TimeSpan ReportingPeriod { get; set; }
        Func<IEnumerable<PriverioTelemetryEvent>, ValueTask>? OnBatchReady { get; set; }
        void AddToQueue(PriverioTelemetryEvent telemetryEvent);
        void SetQueueEnabled(bool enabled);
        void SetSendingEnabled(bool enabled);
        Task FlushAsync();
    }

}
