#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode AuthenticationProfiles => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode(this, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode ResetPassword => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode(this, _internalClient);
}
