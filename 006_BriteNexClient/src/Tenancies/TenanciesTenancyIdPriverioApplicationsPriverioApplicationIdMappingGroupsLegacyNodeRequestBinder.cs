using System.CodeDom.Compiler;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Net.Http.Json;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder
{
private readonly InternalBifrostClient _internalClient;
private readonly string _route;
private string _filter;
private string _select;
private string _expand;
private string _orderBy;
private int? _top;
private int? _skip;
private bool? _count;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder(InternalBifrostClient internalClient, string route)
{
    _internalClient = internalClient;
    _route = route;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Filter(string filter)
{
    _filter = filter;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Select(string select)
{
    _select = select;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Expand(string expand)
{
    _expand = expand;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder OrderBy(string orderBy)
{
    _orderBy = orderBy;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Top(int top)
{
    _top = top;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Skip(int skip)
{
    _skip = skip;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Count(bool count)
{
    _count = count;
    return this;
}

public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender Get()
{
    var queryParams = string.Empty;
    queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
    {
        { "$filter", _filter },
        { "$select", _select },
        { "$expand", _expand },
        { "$orderBy", _orderBy },
        { "$top", _top },
        { "$skip", _skip },
        { "$count", _count },
    });
    var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, $"{_route}{queryParams}", "1", false, null, null, false, false, null);
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender(_internalClient, request);
}

}
