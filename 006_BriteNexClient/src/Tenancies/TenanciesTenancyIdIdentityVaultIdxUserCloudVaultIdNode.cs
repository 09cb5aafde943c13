#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode
{
    private readonly InternalBifrostClient _internalClient;
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode AuthenticationProfiles => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode(this, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode ResetPassword => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode(this, _internalClient);
}
