/*
 * Collects telemetry event requests per tenancy in a concurrent queue and sends them as batched
 * HTTP requests. A flush drains the whole queue, splits it into chunks of BatchSize, and sends
 * each chunk as one batch of PostV2 requests. A failed chunk is reported through OnBatchFailed and
 * is not requeued. Flushes are started by a periodic timer begun in the constructor, when the
 * queue reaches BatchSize, and on shutdown.
 */
using System.Collections.Concurrent;
using Renrolor.Huginn.Client.Models.Requests;
using Renrolor.Huginn.Client.Options;
using Microsoft.Extensions.Options;

namespace Renrolor.Huginn.Client.Services;

public record TelemetryBatchFailedEventArgs(
    (Guid TenancyId, TelemetryEventsPostRequest Request)[] FailedEvents,
    Exception Exception);

public sealed class TelemetryBatchService : ITelemetryBatchService
{
    private readonly IHuginnClient _client;
    private readonly TelemetryBatchOptions _options;
    private readonly ConcurrentQueue<(Guid tenancyId, TelemetryEventsPostRequest request)> _events = new();
    private volatile bool _shutdownRequested;

    public TelemetryBatchService(
        IHuginnClient client,
        IOptions<TelemetryBatchOptions> options)
    {
        _client = client;
        _options = options.Value;

        // ReportingPeriod is in seconds; the loop is not awaited and runs until ShutdownAsync sets
        // the flag.
        _ = FlushPeriodicallyAsync(TimeSpan.FromSeconds(_options.ReportingPeriod));
    }

    public Func<TelemetryBatchFailedEventArgs, ValueTask>? OnBatchFailed { get; set; }

    public void QueueEvent(Guid tenancyId, TelemetryEventsPostRequest request)
    {
        _events.Enqueue((tenancyId, request));
        // Count is a snapshot, so concurrent enqueues may start several flushes, each sending only
        // what it manages to dequeue.
        if (_events.Count >= _options.BatchSize)
        {
            _ = FlushAsync();
        }
    }

    public async Task ShutdownAsync()
    {
        _shutdownRequested = true;
        await FlushAsync();
    }

    private async Task FlushPeriodicallyAsync(TimeSpan interval)
    {
        using var timer = new PeriodicTimer(interval);
        // The flag is checked before each wait, so a shutdown during a wait still allows one more
        // flush after that tick.
        while (!_shutdownRequested && await timer.WaitForNextTickAsync())
        {
            await FlushAsync();
        }
    }

    private async Task FlushAsync()
    {
        var allEvents = new List<(Guid TenancyId, TelemetryEventsPostRequest Request)>();

        while (_events.TryDequeue(out var evt))
        {
            allEvents.Add(evt);
        }

        // With 25 events and BatchSize 10, the chunks hold 10, 10 and 5 events, and each is sent
        // or fails on its own.
        foreach (var chunk in allEvents.Chunk(_options.BatchSize))
        {
            try
            {
                var builder = _client.BatchRequest();

                foreach (var (tenancyId, request) in chunk)
                {
                    var message = _client.Tenancies[tenancyId].Priverio.Provider.Events.Request().PostV2(request);
                    builder.AddRequest(message.Request);
                }

                await builder.ExecuteAsync();
            }
            catch (Exception ex)
            {
                // Only this chunk's events are reported, and later chunks are still attempted.
                await InvokeOnBatchFailedAsync(new TelemetryBatchFailedEventArgs(chunk, ex));
            }
        }
    }

    private async ValueTask InvokeOnBatchFailedAsync(TelemetryBatchFailedEventArgs args)
    {
        if (OnBatchFailed is not null)
        {
            await OnBatchFailed(args);
        }
    }
}
