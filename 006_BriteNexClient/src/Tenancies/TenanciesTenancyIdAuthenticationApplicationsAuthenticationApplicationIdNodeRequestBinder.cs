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
public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder : ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    private string? _select;
    private string? _expand;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder"></see> with
    /// a route and an internal client to be used when sending requests.
    /// </summary>
    /// <param name="internalClient">The internalClient</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _route = route;
    }

    /// <summary>Sets the option to select a portion of the query</summary>
    /// <param name="select">The OData $select expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder Select(string select)
    {
        _select = select;

        return this;
    }

    /// <summary>Sets the option to expand query results</summary>
    /// <param name="expand">An OData $expand expression.</param>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    /// <summary>Sends a Get request as a <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeGetRequestSender" /></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeGetRequestSender"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeGetRequestSender Get()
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

        return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeGetRequestSender(_client, request);
    }
    /// <summary>Sends a Patch request as a <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodePatchRequestSender" /></summary>
    /// <param name="body">A AuthenticationApplicationsPatchRequest instance.</param> 
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodePatchRequestSender"/> object</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodePatchRequestSender Patch(AuthenticationApplicationsPatchRequest body)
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

        return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodePatchRequestSender(_client, request);
    }
}
