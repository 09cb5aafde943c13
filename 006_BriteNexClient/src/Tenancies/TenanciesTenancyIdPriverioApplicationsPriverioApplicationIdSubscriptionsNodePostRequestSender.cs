using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Threading;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Options;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender, IRequestSender
{
private readonly InternalBifrostClient _internalClient;

public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
{
    _internalClient = internalClient;
    Request = request;
    Options = _internalClient.Options;
    ServiceProvider = _internalClient.ServiceProvider;
}

private Func<RequestMessage, Task<PriverioSubscription?>>? customPostAsync { get; set; }
public RequestMessage Request { get; }
public BifrostClientOptions Options { get; }
public IServiceProvider? ServiceProvider { get; }

public async Task<PriverioSubscription?> ExecuteAsync(CancellationToken cancellationToken = default)
{
    if (customPostAsync is not null)
    {
        return await customPostAsync(Request);
    }

    return await _internalClient.SendAsync<PriverioSubscription>(Request, cancellationToken);
}

public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
{
    return await _internalClient.SendRawAsync(Request, cancellationToken);
}

}
