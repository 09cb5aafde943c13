using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// API operation for "tenancies/{tenancyId}/inshop/suppliers".
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersNodeGetRequestSender 
    : ITenanciesTenancyIdInshopSuppliersNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopSuppliersNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are taken from the client once, when this sender is built.
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    /// <summary>
    /// The GET request that should be sent to the API.
    /// </summary>
    public RequestMessage Request { get; }
    
    /// <summary>
    /// A collection of options to configure the BifrostClient behaviours.
    /// </summary>
    public BifrostClientOptions Options { get; }
    
    /// <summary>
    /// ServiceProvider that can be used to load dependency services.
    /// </summary>
    public IServiceProvider ServiceProvider { get; }
    
    /// <summary>
    /// Private and not set in the shown code, so SendAsync is the normal path.
    /// </summary>
    private Func<RequestMessage, Task<SuppliersGetAllResponse>>? customGetAsync { get; set; }

    /// <summary>
    /// Sends the GET request to the API.
    /// </summary>
    public async Task<SuppliersGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The cancellation token is not passed to the custom delegate.
        if (customGetAsync != null)
        {
            return await customGetAsync.Invoke(Request);
        }
        else
        {
            // A list reply is read as SuppliersGetAllResponse, not as a bare array of Supplier.
            return await _internalClient.SendAsync<SuppliersGetAllResponse>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the GET request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // Raw access ignores the custom delegate. The caller disposes the response.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
