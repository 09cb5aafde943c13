// Stand-in for the core's fan-out of server streams: every open InterfaceLink.Reports call (and every
// UiHostGrpcService.EventStream call) gets each message published after it opened. Complete ends all
// streams once their queued messages are written, as the core does when it shuts down.
using System.Threading.Channels;
using Grpc.Core;

namespace PriverioCore;

public sealed class Broadcaster<T>
{
    private readonly object _lock = new();
    private readonly List<Channel<T>> _subscribers = new();
    private bool _completed;

    public int Count
    {
        get { lock (_lock) return _subscribers.Count; }
    }

    public void Publish(T message)
    {
        lock (_lock)
        {
            foreach (var subscriber in _subscribers)
            {
                subscriber.Writer.TryWrite(message);
            }
        }
    }

    public void Complete()
    {
        lock (_lock)
        {
            _completed = true;
            foreach (var subscriber in _subscribers)
            {
                subscriber.Writer.TryComplete();
            }
        }
    }

    /// <summary>
    /// Writes <paramref name="first"/> (when given) and then every published message until the
    /// client leaves or Complete is called.
    /// </summary>
    public async Task Stream(IServerStreamWriter<T> writer, ServerCallContext context, Func<T>? first = null)
    {
        var channel = Channel.CreateUnbounded<T>();
        lock (_lock)
        {
            if (first != null)
            {
                channel.Writer.TryWrite(first());
            }
            if (_completed)
            {
                channel.Writer.TryComplete();
            }
            _subscribers.Add(channel);
        }

        try
        {
            await foreach (var message in channel.Reader.ReadAllAsync(context.CancellationToken))
            {
                await writer.WriteAsync(message);
            }
        }
        catch (OperationCanceledException)
        {
            // The client closed the call.
        }
        finally
        {
            lock (_lock)
            {
                _subscribers.Remove(channel);
            }
        }
    }
}
