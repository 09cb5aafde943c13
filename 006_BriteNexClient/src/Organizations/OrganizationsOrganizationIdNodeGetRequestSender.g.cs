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
public class OrganizationsOrganizationIdNodeGetRequestSender : IOrganizationsOrganizationIdNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    public OrganizationsOrganizationIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Organization>>? customGetAsync { get; set; }
    public async Task<global::BriteNex.Client.Models.Organization> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
            return await customGetAsync(Request);
        return await _internalClient.SendAsync<global::BriteNex.Client.Models.Organization>(Request, cancellationToken);
    }
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
