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
public class TenanciesTenancyIdIdentityApplicationsNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _originalRoute;
    private string? _select;
    private string? _filter;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public TenanciesTenancyIdIdentityApplicationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _originalRoute = route;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsNodeGetRequestSender Get()
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$filter", _filter },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count }
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            url,
            "1",
            false

        );

        return new TenanciesTenancyIdIdentityApplicationsNodeGetRequestSender(_internalClient, request);
    }
    public ITenanciesTenancyIdIdentityApplicationsNodePostRequestSender Post(IdentityApplication body)
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, url, "1", false, body, "application/json");

        return new TenanciesTenancyIdIdentityApplicationsNodePostRequestSender(_internalClient, request);
    }
}
