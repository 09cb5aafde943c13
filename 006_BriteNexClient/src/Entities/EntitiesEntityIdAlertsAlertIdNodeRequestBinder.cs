using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAlertsAlertIdNodeRequestBinder 
    : IEntitiesEntityIdAlertsAlertIdNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;

    public EntitiesEntityIdAlertsAlertIdNodeRequestBinder(
        InternalBifrostClient internalClient, 
        string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IEntitiesEntityIdAlertsAlertIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            _route + queryParams,
            "1",
            false);
        
        

        return new EntitiesEntityIdAlertsAlertIdNodeGetRequestSender(
            _internalClient,
            request);
    }
}
