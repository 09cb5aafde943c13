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
public class TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeDeleteRequestSender 
    : ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeDeleteRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are copied from the client when the sender is created.
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    /// <summary>
    /// The DELETE request that should be sent to the API.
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
    /// Unlike Get and Patch, Delete yields a ResponseMessage and not a ProductCategory.
    /// </summary>
    private Func<RequestMessage, Task<ResponseMessage>>? customDeleteAsync { get; set; }

    /// <summary>
    /// Sends the DELETE request to the API.
    /// </summary>
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The custom delegate gets no cancellation token.
        if (customDeleteAsync != null)
        {
            return await customDeleteAsync.Invoke(Request);
        }
        else
        {
            // The delete reply is deserialized as a ResponseMessage, so the body is expected to
            // match that shape.
            return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the DELETE request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // This bypasses the custom delegate. The caller disposes the response.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
