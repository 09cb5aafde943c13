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
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNodePatchRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNodePatchRequestSender, IRequestSender
{
private readonly InternalBifrostClient _internalClient;

public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
{
    _internalClient = internalClient;
    Request = request;
    Options = _internalClient.Options;
    ServiceProvider = _internalClient.ServiceProvider;
}

private Func<RequestMessage, Task<PriverioOperationalLevel?>>? customPatchAsync { get; set; }
public RequestMessage Request { get; }
public BifrostClientOptions Options { get; }
public IServiceProvider? ServiceProvider { get; }

public async Task<PriverioOperationalLevel?> ExecuteAsync(CancellationToken cancellationToken = default)
{
    if (customPatchAsync is not null)
    {
        return await customPatchAsync(Request);
    }

    return await _internalClient.SendAsync<PriverioOperationalLevel>(Request, cancellationToken);
}

public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
{
    return await _internalClient.SendRawAsync(Request, cancellationToken);
}

}
