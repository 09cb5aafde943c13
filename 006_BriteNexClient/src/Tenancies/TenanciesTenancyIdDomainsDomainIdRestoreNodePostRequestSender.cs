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



namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdDomainsDomainIdRestoreNodePostRequestSender : ITenanciesTenancyIdDomainsDomainIdRestoreNodePostRequestSender, IRequestSender
{
    private InternalBifrostClient _client;
    private Func<RequestMessage, Task<TenancyDomain>> customPostAsync { get; set; }


    public TenanciesTenancyIdDomainsDomainIdRestoreNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }

    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public async Task<TenancyDomain> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customPostAsync != null)
        {
            return await customPostAsync(Request);
        }
        return await _client.SendAsync<TenancyDomain>(Request, cancellationToken);

    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) 
    {
        return await _client.SendRawAsync(Request, cancellationToken);
    }

}
