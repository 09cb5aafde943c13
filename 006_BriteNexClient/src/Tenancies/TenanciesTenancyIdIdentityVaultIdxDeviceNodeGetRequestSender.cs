using System.CodeDom.Compiler;
using System.Net.Http.Headers;
using System.Text.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using BriteNex.OpenApi.Common;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request sender for GET
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender : ITenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender(InternalBifrostClient internalClient,  RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    private Func<RequestMessage, Task<IdentityIdxDeviceGetAllResponse>>? customGetAsync { get; set; }

    /// <summary>
    /// Gets the request message
    /// </summary>
    public RequestMessage Request { get; }

    /// <summary>
    /// Gets the options
    /// </summary>
    public BifrostClientOptions Options { get; }

    /// <summary>
    /// Gets the service provider
    /// </summary>
    public IServiceProvider ServiceProvider { get; }


    /// <summary>Sends the request asynchronously</summary>
    /// <returns>IdentityIdxDeviceGetAllResponse object</returns>
    public async Task<IdentityIdxDeviceGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await _internalClient.SendAsync<IdentityIdxDeviceGetAllResponse>(Request, cancellationToken);
    }

    /// <summary>Sends the request asynchronously and returns raw HttpResponseMessage</summary>
    /// <returns>HttpResponseMessage object</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
