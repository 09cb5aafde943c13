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
public class TenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder : ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    private string? _select;
    private string? _filter;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"></see> with
    /// a route and an internal client to be used when sending requests.
    /// </summary>
    /// <param name="internalClient">The internalClient</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    /// <summary>Sets the option to select a portion of the query</summary>
    /// <param name="select">The OData $select expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Select(string select)
    {
        _select = select;

        return this;
    }

    /// <summary>Sets the option to filter query results</summary>
    /// <param name="filter">An OData $filter expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Filter(string filter)
    {
        _filter = filter;

        return this;
    }

    /// <summary>Sets the option to expand query results</summary>
    /// <param name="expand">An OData $expand expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    /// <summary>Sets the option to select order results</summary>
    /// <param name="orderBy">An OData $orderBy expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;

        return this;
    }

    /// <summary>Sets the option to get top n results</summary>
    /// <param name="top">The number of items to select</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Top(int top)
    {
        _top = top;

        return this;
    }

    /// <summary>Sets the option to skip n results</summary>
    /// <param name="skip">The number of items to skip</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;

        return this;
    }

    /// <summary>Sets the option to include count</summary>
    /// <param name="count">Indicates whether the count of items should be included.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Count(bool count)
    {
        _count = count;

        return this;
    }

    /// <summary>Sends a Get request as a <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeGetRequestSender" /></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeGetRequestSender"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeGetRequestSender Get()
    {
        var parameters = string.Empty;
        parameters = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$filter", _filter },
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

        return new TenanciesTenancyIdAuthenticationApplicationsNodeGetRequestSender(_client, request);
    }
    /// <summary>Sends a Post request as a <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender" /></summary>
    /// <param name="body">A AuthenticationApplication instance.</param> 
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender Post(AuthenticationApplication body)
    {
        var parameters = string.Empty;
        parameters = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$expand", _expand }
            }
        );

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            $"{_route}{parameters}",
            "1",
            false,
            body,
            "application/json",
            false,
            false
            , null
        );

        return new TenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender(_client, request);
    }
}
