using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdGcrsNodeRequestBinder : ITenanciesTenancyIdGcrsNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _route;
    private string _select;
    private string _expand;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public TenanciesTenancyIdGcrsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public ITenanciesTenancyIdGcrsNodeGetRequestSender Get()
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdGcrsNodeGetRequestSender(_client, requestMessage);
    }

    public ITenanciesTenancyIdGcrsNodePostRequestSender Post(GcrsTenanciesPostRequest body)
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", false, body, "multipart/form-data", false, false, null);
        return new TenanciesTenancyIdGcrsNodePostRequestSender(_client, requestMessage);
    }

}
