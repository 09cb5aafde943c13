namespace BriteNex.Client.Tenancies;

using System;
using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using global::System.Threading.Tasks;
using global::System.Threading;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    private Func<RequestMessage, Task<IdentityApplication>>? customGetAsync { get; set; }

    public async Task<IdentityApplication> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await _internalClient.SendAsync<IdentityApplication>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        => await _internalClient.SendRawAsync(Request, cancellationToken);
}
