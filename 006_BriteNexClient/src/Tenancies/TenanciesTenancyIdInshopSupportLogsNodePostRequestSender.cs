using BriteNex.Client.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Options;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// API operation for "tenancies/{tenancyId}/inshop/support/logs".
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSupportLogsNodePostRequestSender 
    : ITenanciesTenancyIdInshopSupportLogsNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    /// <summary>
    /// Sets the core required parameters and dependencies for sending a request to this definition.
    /// </summary>
    public TenanciesTenancyIdInshopSupportLogsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        // Options and ServiceProvider are captured at construction.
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
    private Func<RequestMessage, Task<SupportLogBatch>>? customPostAsync { get; set; }

    /// <summary>
    /// Sends the POST request to the API.
    /// </summary>
    public async Task<SupportLogBatch> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // The cancellation token is not forwarded to the custom delegate.
        if (customPostAsync != null)
        {
            return await customPostAsync.Invoke(Request);
        }
        else
        {
            // The reply is read back as a SupportLogBatch, the same type as the body that was
            // posted.
            return await _internalClient.SendAsync<SupportLogBatch>(Request, cancellationToken);
        }
        
    }

    /// <summary>
    /// Sends the POST request to the API and returns raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // Raw response without the delegate. The caller disposes it.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
  
}
