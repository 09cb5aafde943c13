using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "challenges")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode Email => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode(this, _internalClient);
}
