using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Threading;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender, IRequestSender
{
private readonly InternalBifrostClient _internalClient;

public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
{
    _internalClient = internalClient;
    Request = request;
    Options = _internalClient.Options;
    ServiceProvider = _internalClient.ServiceProvider;
}

private Func<RequestMessage, Task<MappingGroupsLegacyGetAllResponse?>>? customGetAsync { get; set; }
public RequestMessage Request { get; }
public BifrostClientOptions Options { get; }
public IServiceProvider? ServiceProvider { get; }

public async Task<MappingGroupsLegacyGetAllResponse?> ExecuteAsync(CancellationToken cancellationToken = default)
{
    if (customGetAsync is not null)
    {
        return await customGetAsync(Request);
    }

    return await _internalClient.SendAsync<MappingGroupsLegacyGetAllResponse>(Request, cancellationToken);
}

public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
{
    return await _internalClient.SendRawAsync(Request, cancellationToken);
}

}
