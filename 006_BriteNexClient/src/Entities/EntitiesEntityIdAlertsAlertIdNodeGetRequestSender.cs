using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAlertsAlertIdNodeGetRequestSender 
    : IEntitiesEntityIdAlertsAlertIdNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;

    public EntitiesEntityIdAlertsAlertIdNodeGetRequestSender(
        InternalBifrostClient internalClient, 
        RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;

        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;

        
    }

    private Func<RequestMessage, Task<BriteNex.Client.Models.OrganizationAlert>>?
        customGetAsync { get; set; }

    public BriteNex.Client.Models.RequestMessage Request { get; }
    public BriteNex.Client.Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    
    public async Task<
        BriteNex.Client.Models.OrganizationAlert> 
        ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        
        return await _internalClient.SendAsync<
            BriteNex.Client.Models.OrganizationAlert>(Request, cancellationToken);
    }

    
    public async Task<HttpResponseMessage> ExecuteRawAsync(
        CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
