#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;
    
    public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }
    
    private string? _select = null;
    
    private string? _expand = null;
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeGetRequestSender Get()
    {
        string queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            ["$select"] = _select,
            ["$expand"] = _expand
        });
        RequestMessage reqMsg = InternalBifrostClient.CreateRequest(HttpMethod.Get, ((_route + queryString) ?? ""), "1", false);
        return new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeGetRequestSender(_internalClient, reqMsg);
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodePatchRequestSender Patch(IdentityIdxUserAuthProfilePatchRequest body)
    {
        string queryString = string.Empty;
        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            ["$select"] = _select,
            ["$expand"] = _expand
        });
        RequestMessage reqMsg = InternalBifrostClient.CreateRequest(HttpMethod.Patch, ((_route + queryString) ?? ""), "1", false, body, "application/json");
        return new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodePatchRequestSender(_internalClient, reqMsg);
    }
    
}
