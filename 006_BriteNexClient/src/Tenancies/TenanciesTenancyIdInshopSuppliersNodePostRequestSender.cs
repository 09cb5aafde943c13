using BriteNex.Client.Models;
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
public class TenanciesTenancyIdInshopSuppliersNodePostRequestSender 
    : ITenanciesTenancyIdInshopSuppliersNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopSuppliersNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are captured from the client at construction.
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    /// <summary>
    /// The POST request that should be sent to the API.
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
    private Func<RequestMessage, Task<Supplier>>? customPostAsync { get; set; }

    /// <summary>
    /// Sends the POST request to the API.
    /// </summary>
    public async Task<Supplier> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The cancellation token is not forwarded to the custom delegate.
        if (customPostAsync != null)
        {
            return await customPostAsync.Invoke(Request);
        }
        else
        {
            // The created Supplier is read back from the response body.
            return await _internalClient.SendAsync<Supplier>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the POST request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // Bypasses the delegate. The caller owns the response.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
