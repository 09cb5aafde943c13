using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode AuthenticationProfiles { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode ResetPassword { get; }
}
