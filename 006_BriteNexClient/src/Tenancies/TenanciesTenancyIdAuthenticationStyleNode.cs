using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdAuthenticationStyleNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationStyleNode : RequestNode, ITenanciesTenancyIdAuthenticationStyleNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdAuthenticationStyleNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "style")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Provides methods to build HTTP requests for this endpoint.
    /// </summary>
    /// <returns>A request binder.</returns>
    public ITenanciesTenancyIdAuthenticationStyleNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationStyleNodeRequestBinder(_internalClient, GetPath());
    }
}
