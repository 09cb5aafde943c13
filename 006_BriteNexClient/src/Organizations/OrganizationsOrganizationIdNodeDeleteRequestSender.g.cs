using System.CodeDom.Compiler;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Models;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdNodeDeleteRequestSender : IOrganizationsOrganizationIdNodeDeleteRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    public OrganizationsOrganizationIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<global::BriteNex.Client.Models.ResponseMessage>>? customDeleteAsync { get; set; }
    public async Task<global::BriteNex.Client.Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customDeleteAsync != null)
            return await customDeleteAsync(Request);
        return await _internalClient.SendAsync<global::BriteNex.Client.Models.ResponseMessage>(Request, cancellationToken);
    }
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
