namespace BriteNex.Client.Tenancies;

using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Threading;
using BriteNex.Client.Models;
using BriteNex.Client.Http;
using BriteNex.Client.Options;

using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public TenanciesTenancyIdIdentityApplicationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    private Func<RequestMessage, Task<IdentityApplicationsGetAllResponse>>? customGetAsync { get; set; }

    public async Task<IdentityApplicationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await _internalClient.SendAsync<IdentityApplicationsGetAllResponse>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        => await _internalClient.SendRawAsync(Request, cancellationToken);
}
