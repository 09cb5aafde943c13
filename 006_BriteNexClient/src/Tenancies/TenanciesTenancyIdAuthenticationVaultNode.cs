using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "vault")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdAuthenticationVaultIdxUserNode IdxUser => new TenanciesTenancyIdAuthenticationVaultIdxUserNode(this, _internalClient);
}
