using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "mfa")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode Disable => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode(this, _internalClient);

    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode Enable => new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode(this, _internalClient);
}
