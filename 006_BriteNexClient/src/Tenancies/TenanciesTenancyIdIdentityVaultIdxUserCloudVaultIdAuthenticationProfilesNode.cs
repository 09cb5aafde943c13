#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "authentication-profiles")
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode this[Guid AuthProfileId] => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode(this, AuthProfileId, _internalClient);
}
