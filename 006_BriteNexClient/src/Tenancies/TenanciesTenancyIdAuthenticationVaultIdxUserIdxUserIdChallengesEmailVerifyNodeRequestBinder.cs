using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder : ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// Configures a POST HTTP request.
    /// </summary>
    /// <returns>A request sender that can be used to execute the request.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodePostRequestSender Post(EmailChallengeVerification body)
    {
        var queryParams = string.Empty;
        var queryParamsDict = new Dictionary<string, object>();
        queryParams = InternalBifrostClient.BuildQueryParams(queryParamsDict);

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            _route + queryParams,
            "1",
            false,
            body,
            "application/json");

        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodePostRequestSender(_internalClient, request);
    }
}
