using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder : ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// Configures a POST HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodePostRequestSender Post()
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            _route + queryParams,
            "1",
            false);

        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodePostRequestSender(_internalClient, request);
    }
}
