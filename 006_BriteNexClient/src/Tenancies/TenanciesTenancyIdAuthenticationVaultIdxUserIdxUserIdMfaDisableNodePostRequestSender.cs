using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// HTTP POST request sender for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender : ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    private Func<RequestMessage, Task<ResponseMessage>>? customPostAsync { get; set; }
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>
    /// Executes the HTTP POST request and returns the typed response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The response.</returns>
    public async Task<ResponseMessage?> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPostAsync != null)
        {
            return await customPostAsync(Request);
        }

        return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    /// <summary>
    /// Executes the HTTP POST request and returns the raw HTTP response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The raw HTTP response.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
