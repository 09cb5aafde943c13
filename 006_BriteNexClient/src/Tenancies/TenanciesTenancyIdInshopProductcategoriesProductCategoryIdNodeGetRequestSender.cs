using BriteNex.Client.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// API operation for "tenancies/{tenancyId}/inshop/productcategories/{id}".
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeGetRequestSender 
    : ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are read from the client once, at construction. Later
        // changes to the client's properties are not seen by this sender.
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
    /// This is private and nothing in the shown class assigns it, so ExecuteAsync takes the
    /// SendAsync path unless something outside this code sets it.
    /// </summary>
    private Func<RequestMessage, Task<ProductCategory>>? customGetAsync { get; set; }

    /// <summary>
    /// Sends the GET request to the API.
    /// </summary>
    public async Task<ProductCategory> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The custom delegate receives only the request. The cancellation token is not passed to
        // it, so it cannot be cancelled through this call.
        if (customGetAsync != null)
        {
            return await customGetAsync.Invoke(Request);
        }
        else
        {
            // The response body is deserialized as ProductCategory. How error status codes are
            // handled is up to SendAsync.
            return await _internalClient.SendAsync<ProductCategory>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the GET request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // This skips both the custom delegate and deserialization. The caller owns the returned
        // response and should dispose it.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
