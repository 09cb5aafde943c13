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
public class OrganizationsNodeGetRequestSender : IOrganizationsNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    public OrganizationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Responses.OrganizationsGetAllResponse>>? customGetAsync { get; set; }
    public async Task<global::BriteNex.Client.Models.Responses.OrganizationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
            return await customGetAsync(Request);
        return await _internalClient.SendAsync<global::BriteNex.Client.Models.Responses.OrganizationsGetAllResponse>(Request, cancellationToken);
    }
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
