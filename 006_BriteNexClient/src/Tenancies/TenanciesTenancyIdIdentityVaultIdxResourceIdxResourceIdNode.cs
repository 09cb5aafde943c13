#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode(RequestNode? parent, Guid idxResourceId, InternalBifrostClient internalClient) : base(parent, "idx-resource-id", idxResourceId)
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder(_internalClient, GetPath());
    }
}
