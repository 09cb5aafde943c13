using System.CodeDom.Compiler;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Net.Http.Json;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Enums;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder
{
private readonly InternalBifrostClient _internalClient;
private readonly string _route;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder(InternalBifrostClient internalClient, string route)
{
    _internalClient = internalClient;
    _route = route;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender Post(PriverioSubscription body)
{
    var queryParams = string.Empty;
    queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
    {
    });
    var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, $"{_route}{queryParams}", "1", false, body, "application/json", false, false, null);
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender(_internalClient, request);
}

}
