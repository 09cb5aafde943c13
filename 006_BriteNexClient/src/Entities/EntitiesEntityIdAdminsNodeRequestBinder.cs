using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAdminsNodeRequestBinder 
    : IEntitiesEntityIdAdminsNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;

    private string _select;
    private string _expand;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public EntitiesEntityIdAdminsNodeRequestBinder(
        InternalBifrostClient internalClient, 
        string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public IEntitiesEntityIdAdminsNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand },
                    { "$orderBy", _orderBy },
                    { "$top", _top },
                    { "$skip", _skip },
                    { "$count", _count },
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            _route + queryParams,
            "1",
            false);
        
        

        return new EntitiesEntityIdAdminsNodeGetRequestSender(
            _internalClient,
            request);
    }
}
