using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "verify")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Provides methods to build HTTP requests for this endpoint.
    /// </summary>
    /// <returns>A request binder.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder(_internalClient, GetPath());
    }
}
