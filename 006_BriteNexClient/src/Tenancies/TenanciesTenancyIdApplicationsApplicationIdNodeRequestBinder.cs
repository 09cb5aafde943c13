using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>Binds a request.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder : ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    private string? _select;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"></see> with
    /// a route and an internal client to be used when sending requests.
    /// </summary>
    /// <param name="internalClient">The internalClient</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    /// <summary>Sets the option to select a portion of the query</summary>
    /// <param name="select">The OData $select expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Select(string select)
    {
        _select = select;

        return this;
    }

    /// <summary>Sets the option to expand query results</summary>
    /// <param name="expand">An OData $expand expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    /// <summary>Sets the option to select order results</summary>
    /// <param name="orderBy">An OData $orderBy expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;

        return this;
    }

    /// <summary>Sets the option to get top n results</summary>
    /// <param name="top">The number of items to select</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Top(int top)
    {
        _top = top;

        return this;
    }

    /// <summary>Sets the option to skip n results</summary>
    /// <param name="skip">The number of items to skip</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Skip(int skip)
    {
        _skip = skip;

        return this;
    }

    /// <summary>Sets the option to include count</summary>
    /// <param name="count">Indicates whether the count of items should be included.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Count(bool count)
    {
        _count = count;

        return this;
    }

    /// <summary>Sends a Get request as a <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeGetRequestSender" /></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeGetRequestSender"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeGetRequestSender Get()
    {
        var parameters = string.Empty;
        parameters = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$expand", _expand },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            }
        );

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            $"{_route}{parameters}",
            "1",
            false,
            null,
            null,
            false,
            false
            , null
        );

        return new TenanciesTenancyIdApplicationsApplicationIdNodeGetRequestSender(_client, request);
    }
    /// <summary>Sends a Patch request as a <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodePatchRequestSender" /></summary>
    /// <param name="body">A ApplicationsPatchRequest instance.</param> 
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodePatchRequestSender"/> object</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodePatchRequestSender Patch(ApplicationsPatchRequest body)
    {
        var parameters = string.Empty;
        parameters = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
            }
        );

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            $"{_route}{parameters}",
            "1",
            false,
            body,
            "application/json",
            false,
            false
            , null
        );

        return new TenanciesTenancyIdApplicationsApplicationIdNodePatchRequestSender(_client, request);
    }
}
