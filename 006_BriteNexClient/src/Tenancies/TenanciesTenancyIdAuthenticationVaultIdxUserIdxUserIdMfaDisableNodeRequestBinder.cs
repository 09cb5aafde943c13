using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder : ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// Configures a POST HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender Post()
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            _route + queryParams,
            "1",
            false);

        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender(_internalClient, request);
    }
}
