namespace BriteNex.Client.Tenancies;

using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _originalRoute;
    private string? _select;
    private string? _expand;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _originalRoute = route;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender Get()
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            url,
            "1",
            false

        );

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender(_internalClient, request);
    }
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodePatchRequestSender Patch(IdentityApplicationsPatchRequest body)
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, url, "1", false, body, "application/json");

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodePatchRequestSender(_internalClient, request);
    }
}
