using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesNodeGetRequestSender : IEntitiesNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient _client;

    public EntitiesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        this.Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }
    private Func<RequestMessage, Task<EntitiesGetAllResponse>>? customGetAsync { get; set; }
    public RequestMessage Request { get; }

    public BifrostClientOptions Options { get; }

    public IServiceProvider ServiceProvider { get; }


    public async Task<EntitiesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {

        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }

        return await _client.SendAsync<EntitiesGetAllResponse>(Request, cancellationToken);


    }


    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _client.SendRawAsync(Request, cancellationToken);
    }
}
