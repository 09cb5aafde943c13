using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdNodePatchRequestSender 
    : IEntitiesEntityIdNodePatchRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;

    public EntitiesEntityIdNodePatchRequestSender(
        InternalBifrostClient internalClient, 
        RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;

        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;

        
    }

    private Func<RequestMessage, Task<BriteNex.Client.Models.Entity>>?
        customPatchAsync { get; set; }

    public BriteNex.Client.Models.RequestMessage Request { get; }
    public BriteNex.Client.Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    
    public async Task<
        BriteNex.Client.Models.Entity> 
        ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPatchAsync != null)
        {
            return await customPatchAsync(Request);
        }
        
        return await _internalClient.SendAsync<
            BriteNex.Client.Models.Entity>(Request, cancellationToken);
    }

    
    public async Task<HttpResponseMessage> ExecuteRawAsync(
        CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
