using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for the TenanciesTenancyIdAuthenticationStyleNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationStyleNodeRequestBinder : ITenanciesTenancyIdAuthenticationStyleNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public TenanciesTenancyIdAuthenticationStyleNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// Configures a GET HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationStyleNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            _route + queryParams,
            "1",
            false);

        return new TenanciesTenancyIdAuthenticationStyleNodeGetRequestSender(_internalClient, request);
    }

    /// <summary>
    /// Configures a PUT HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationStyleNodePutRequestSender Put(AuthenticationStyle body)
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Put,
            _route + queryParams,
            "1",
            false,
            body,
            "application/json");

        return new TenanciesTenancyIdAuthenticationStyleNodePutRequestSender(_internalClient, request);
    }
}
