#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxResourceNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxResourceNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxResourceNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-resource")
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode this[Guid IdxResourceId] => new TenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode(this, IdxResourceId, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder(_internalClient, GetPath());
    }
}
