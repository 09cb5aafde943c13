using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-user")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode this[Guid IdxUserId] => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode(this, IdxUserId, _internalClient);
}
