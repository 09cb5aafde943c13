#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;
    
    public TenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }
    
    private string? _select = null;
    
    private string? _expand = null;
    
    private string? _filter = null;
    
    private string? _orderBy = null;
    
    private int? _top = null;
    
    private int? _skip = null;
    
    private bool? _count = null;
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeGetRequestSender Get()
    {
        string queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            ["$select"] = _select,
            ["$expand"] = _expand,
            ["$filter"] = _filter,
            ["$orderBy"] = _orderBy,
            ["$top"] = _top,
            ["$skip"] = _skip,
            ["$count"] = _count
        });
        RequestMessage reqMsg = InternalBifrostClient.CreateRequest(HttpMethod.Get, ((_route + queryString) ?? ""), "1", false);
        return new TenanciesTenancyIdIdentityVaultIdxUserNodeGetRequestSender(_internalClient, reqMsg);
    }
    
}
