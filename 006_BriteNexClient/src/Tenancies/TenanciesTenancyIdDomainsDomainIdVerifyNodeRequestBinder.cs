using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdDomainsDomainIdVerifyNodeRequestBinder : ITenanciesTenancyIdDomainsDomainIdVerifyNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _route;

    public TenanciesTenancyIdDomainsDomainIdVerifyNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    public ITenanciesTenancyIdDomainsDomainIdVerifyNodePostRequestSender Post()
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdDomainsDomainIdVerifyNodePostRequestSender(_client, requestMessage);
    }

}
