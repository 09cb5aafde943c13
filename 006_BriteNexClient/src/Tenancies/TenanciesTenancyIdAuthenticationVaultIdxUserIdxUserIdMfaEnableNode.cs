using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode : RequestNode, ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "enable")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Provides methods to build HTTP requests for this endpoint.
    /// </summary>
    /// <returns>A request binder.</returns>
    public ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder(_internalClient, GetPath());
    }
}
