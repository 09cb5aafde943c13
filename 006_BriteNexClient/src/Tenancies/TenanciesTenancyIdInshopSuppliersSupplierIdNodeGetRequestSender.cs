using BriteNex.Client.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// API operation for "tenancies/{tenancyId}/inshop/suppliers/{id}".
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersSupplierIdNodeGetRequestSender 
    : ITenanciesTenancyIdInshopSuppliersSupplierIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopSuppliersSupplierIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are captured once from the client.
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
    /// Not assigned in the shown code.
    /// </summary>
    private Func<RequestMessage, Task<Supplier>>? customGetAsync { get; set; }

    /// <summary>
    /// Sends the GET request to the API.
    /// </summary>
    public async Task<Supplier> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The custom delegate does not receive the cancellation token.
        if (customGetAsync != null)
        {
            return await customGetAsync.Invoke(Request);
        }
        else
        {
            // The single reply is deserialized as Supplier.
            return await _internalClient.SendAsync<Supplier>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the GET request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // Raw response. The caller disposes it.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
