using Renrolor.Huginn.Client.Models;

namespace Renrolor.Huginn.Client;

/// <summary>
/// Sends built requests; implemented by <see cref="InternalHuginnClient"/>.
/// </summary>
public interface IInternalClient
{
    Task<TResponse> SendAsync<TResponse>(RequestMessage request, CancellationToken cancellationToken = default)
        where TResponse : class;

    Task<HttpResponseMessage> SendRawAsync(RequestMessage request, CancellationToken cancellationToken = default);
}
