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
public class TenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder : ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _originalRoute;
    private string? _select;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public TenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _originalRoute = route;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeGetRequestSender Get()
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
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

        return new TenanciesTenancyIdIdentifiersIdentifierIdNodeGetRequestSender(_internalClient, request);
    }
    public ITenanciesTenancyIdIdentifiersIdentifierIdNodePatchRequestSender Patch(TenancyIdentifiersPatchRequest body)
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, url, "1", false, body, "application/json");

        return new TenanciesTenancyIdIdentifiersIdentifierIdNodePatchRequestSender(_internalClient, request);
    }
    public ITenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender Delete()
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete,
            url,
            "1",
            false

        );

        return new TenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender(_internalClient, request);
    }
}
