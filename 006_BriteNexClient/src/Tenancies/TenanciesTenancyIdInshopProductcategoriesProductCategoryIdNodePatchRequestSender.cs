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
public class TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodePatchRequestSender 
    : ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodePatchRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are captured once, at construction, so later changes on the
        // client are not reflected here.
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    /// <summary>
    /// The PATCH request that should be sent to the API.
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
    /// Private and not assigned in the shown code, so PATCH normally goes through SendAsync.
    /// </summary>
    private Func<RequestMessage, Task<ProductCategory>>? customPatchAsync { get; set; }

    /// <summary>
    /// Sends the PATCH request to the API.
    /// </summary>
    public async Task<ProductCategory> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // When the custom delegate is used, the cancellation token is dropped.
        if (customPatchAsync != null)
        {
            return await customPatchAsync.Invoke(Request);
        }
        else
        {
            // The server's reply to the patch is read back as the updated ProductCategory.
            return await _internalClient.SendAsync<ProductCategory>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the PATCH request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // This ignores any custom delegate. The caller must dispose the returned message.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
