using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder : ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _route;

    public TenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    public ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodePutRequestSender Put(TenancyFeatureflagOverride body)
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Put, _route + queryString, "1", false, body, "application/json", false, false, null);
        return new TenanciesTenancyIdFeatureflagsFeatureFlagNameNodePutRequestSender(_client, requestMessage);
    }

    public ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeDeleteRequestSender Delete()
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + queryString, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdFeatureflagsFeatureFlagNameNodeDeleteRequestSender(_client, requestMessage);
    }

}
