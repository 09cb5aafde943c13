using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Health;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class HealthNodeRequestBinder : IHealthNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;


    ///<summary>
    /// Aggregated health view of the Identity service for one or all tenants.
    ///</summary>
    public HealthNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    public IHealthNodeGetRequestSender Get()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _baseRoute + querystring, "1", false, null, null, true, false, null);
        return new HealthNodeGetRequestSender(_client, requestMessage);
    }

}
