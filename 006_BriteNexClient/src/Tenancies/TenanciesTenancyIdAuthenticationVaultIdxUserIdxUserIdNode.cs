using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode(RequestNode? parent, Guid idxUserId, InternalBifrostClient internalClient) : base(parent, "idx-user-id", idxUserId)
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode Challenges => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode(this, _internalClient);

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode Mfa => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode(this, _internalClient);
}
