#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System;
using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using global::System.Threading;
using global::System.Threading.Tasks;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender : ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;
    
    public TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<IdxResource>>? customGetAsync { get; set; }
    
    public RequestMessage Request { get; }
    
    public BriteNex.Client.Options.BifrostClientOptions Options { get; }
    
    public IServiceProvider ServiceProvider { get; }
    
    public async Task<IdxResource> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await _internalClient.SendAsync<IdxResource>(Request, cancellationToken);
    }
    
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
