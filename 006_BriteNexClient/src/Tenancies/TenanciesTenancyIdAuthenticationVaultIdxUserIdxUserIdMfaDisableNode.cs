using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "disable")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Provides methods to build HTTP requests for this endpoint.
    /// </summary>
    /// <returns>A request binder.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder(_internalClient, GetPath());
    }
}
