#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;
    
    public TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }
    
    private string? _select = null;
    
    private string? _expand = null;
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender Get()
    {
        string queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            ["$select"] = _select,
            ["$expand"] = _expand
        });
        RequestMessage reqMsg = InternalBifrostClient.CreateRequest(HttpMethod.Get, ((_route + queryString) ?? ""), "1", false);
        return new TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender(_internalClient, reqMsg);
    }
    
}
