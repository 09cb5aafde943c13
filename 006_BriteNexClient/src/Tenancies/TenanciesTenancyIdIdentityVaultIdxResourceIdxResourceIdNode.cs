#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode
{
    private readonly InternalBifrostClient _internalClient;
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder(_internalClient, GetPath());
    }
}
