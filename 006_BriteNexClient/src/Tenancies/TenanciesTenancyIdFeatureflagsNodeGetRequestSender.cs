using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Serialization;

using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;

using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Responses;


namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdFeatureflagsNodeGetRequestSender : ITenanciesTenancyIdFeatureflagsNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient _client;
    private Func<RequestMessage, Task<TenancyFeatureflagGetAllResponse>> customGetAsync { get; set; }


    public TenanciesTenancyIdFeatureflagsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }

    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public async Task<TenancyFeatureflagGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await _client.SendAsync<TenancyFeatureflagGetAllResponse>(Request, cancellationToken);

    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) 
    {
        return await _client.SendRawAsync(Request, cancellationToken);
    }

}
