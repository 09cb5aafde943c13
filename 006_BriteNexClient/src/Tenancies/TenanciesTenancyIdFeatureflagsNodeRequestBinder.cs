using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdFeatureflagsNodeRequestBinder : ITenanciesTenancyIdFeatureflagsNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _route;
    private string _select;
    private string _filter;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public TenanciesTenancyIdFeatureflagsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public ITenanciesTenancyIdFeatureflagsNodeGetRequestSender Get()
    {
        var queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$filter", _filter}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdFeatureflagsNodeGetRequestSender(_client, requestMessage);
    }

}
