using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdNodeRequestBinder 
    : IEntitiesEntityIdNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;

    private string _select;
    private string _expand;

    public EntitiesEntityIdNodeRequestBinder(
        InternalBifrostClient internalClient, 
        string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IEntitiesEntityIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public IEntitiesEntityIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public IEntitiesEntityIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand },
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            _route + queryParams,
            "1",
            false);
        
        

        return new EntitiesEntityIdNodeGetRequestSender(
            _internalClient,
            request);
    }

    public IEntitiesEntityIdNodePatchRequestSender Patch(
        BriteNex.Client.Models.Requests.EntitiesPatchRequest body)
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand },
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            _route + queryParams,
            "1",
            false,
            body,
            "application/json");
        
        

        return new EntitiesEntityIdNodePatchRequestSender(
            _internalClient,
            request);
    }

    public IEntitiesEntityIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete,
            _route + queryParams,
            "1",
            false);
        
        

        return new EntitiesEntityIdNodeDeleteRequestSender(
            _internalClient,
            request);
    }
}
