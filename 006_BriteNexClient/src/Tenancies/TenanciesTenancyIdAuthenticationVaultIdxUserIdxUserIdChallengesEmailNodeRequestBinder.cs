using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder : ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// Configures a POST HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodePostRequestSender Post()
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            _route + queryParams,
            "1",
            false);

        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodePostRequestSender(_internalClient, request);
    }
}
