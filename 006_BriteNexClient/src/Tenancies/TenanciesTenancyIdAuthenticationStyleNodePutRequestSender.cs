using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// HTTP PUT request sender for the TenanciesTenancyIdAuthenticationStyleNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationStyleNodePutRequestSender : ITenanciesTenancyIdAuthenticationStyleNodePutRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    public TenanciesTenancyIdAuthenticationStyleNodePutRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    private Func<RequestMessage, Task<AuthenticationStyle>>? customPutAsync { get; set; }
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>
    /// Executes the HTTP PUT request and returns the typed response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The response.</returns>
    public async Task<AuthenticationStyle?> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPutAsync != null)
        {
            return await customPutAsync(Request);
        }

        return await _internalClient.SendAsync<AuthenticationStyle>(Request, cancellationToken);
    }

    /// <summary>
    /// Executes the HTTP PUT request and returns the raw HTTP response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The raw HTTP response.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
