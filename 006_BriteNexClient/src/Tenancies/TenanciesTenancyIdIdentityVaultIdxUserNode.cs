#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxUserNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-user")
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode this[Guid CloudVaultId] => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode(this, CloudVaultId, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode this[string IdxUserId] => new TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode(this, IdxUserId, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode ValidateNtlm => new TenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode(this, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode ValidatePassword => new TenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode(this, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder(_internalClient, GetPath());
    }
}
