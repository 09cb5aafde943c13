using BriteNex.Client.Models;

namespace BriteNex.Client;

/// <summary>
/// Sends built requests; the generated senders and the batch sender go through it.
/// </summary>
public interface IInternalClient
{
    Task<TResponse> SendAsync<TResponse>(RequestMessage request, CancellationToken cancellationToken = default)
        where TResponse : class;

    Task<HttpResponseMessage> SendRawAsync(RequestMessage request, CancellationToken cancellationToken = default);
}
