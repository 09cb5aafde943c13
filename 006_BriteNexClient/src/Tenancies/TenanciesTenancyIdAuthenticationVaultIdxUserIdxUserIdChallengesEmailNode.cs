using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "email")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode Verify => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode(this, _internalClient);

    /// <summary>
    /// Provides methods to build HTTP requests for this endpoint.
    /// </summary>
    /// <returns>A request binder.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder(_internalClient, GetPath());
    }
}
