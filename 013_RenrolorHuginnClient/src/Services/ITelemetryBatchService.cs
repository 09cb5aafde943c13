using Renrolor.Huginn.Client.Models.Requests;

namespace Renrolor.Huginn.Client.Services;

/// <summary>
/// Queues telemetry events and sends them in batches.
/// </summary>
public interface ITelemetryBatchService
{
    /// <summary>
    /// Called with the events of a batch that could not be sent.
    /// </summary>
    Func<TelemetryBatchFailedEventArgs, ValueTask>? OnBatchFailed { get; set; }

    void QueueEvent(Guid tenancyId, TelemetryEventsPostRequest request);

    /// <summary>
    /// Sends whatever is still queued.
    /// </summary>
    Task ShutdownAsync();
}
